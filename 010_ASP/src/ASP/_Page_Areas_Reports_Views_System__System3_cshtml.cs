/*
 * Renders a satisfaction report for a System3ResultModel. It shows a reply summary, then one icon
 * block per rating option with its share of all answers and its change against the previous
 * period, then up to three score panels: average, Net Promoter Score and customer satisfaction
 * score. Each panel appears only when its model value shows data. Below these come an
 * administrator-only bulk delete button, a CSV export link, a jqGrid table and two hidden
 * confirmation dialogs. An inline script then draws the three donut charts from model values
 * written into it, loads the grid from the ChartData action, and tracks row selection in shared
 * variables that the delete dialogs read.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Dynamic;
    using System.Linq;
    using System.Net.Http;
    using System.Runtime.Versioning;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Dispatcher;
    using System.Web.Http.ExceptionHandling;
    using System.Web.Http.Filters;
    using System.Web.Http.Hosting;
    using System.Web.Http.Metadata;
    using System.Web.Http.Metadata.Providers;
    using System.Web.Http.Results;
    using System.Web.Http.Tracing;
    using System.Web.Http.ValueProviders;
    using System.Web.Http.ValueProviders.Providers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Async;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider;
    using Requestor.Application.Interfaces;

    /// <summary>
    /// Strongly typed page: every count, percentage, name list and filter written below is read
    /// from the System3ResultModel passed as Model, and all output is produced by Execute.
    /// </summary>
    public class @_Page_Areas_Reports_Views_System__System3_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Reports.Models.System3ResultModel>
    {
        public @_Page_Areas_Reports_Views_System__System3_cshtml()
        {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax with a direct cast, so reading this
        /// property throws InvalidCastException if the application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in document order. WriteLiteral emits its text unchanged, while
        /// Write HTML-encodes strings unless they are already IHtmlString (as Html.Raw results
        /// are). The C# conditions and loops decide which markup fragments are written, and model
        /// values are spliced between literal fragments, including into the inline script near the
        /// end.
        /// </summary>
        public override void Execute()
        {



// Opens the bordered container that holds the reply summary, the option icon row and the score
// panels; it is closed again just before the delete/export toolbar.
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"margin-top-big form-border\"");

WriteLiteral(" style=\"padding-top: 20px;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" style=\"border-bottom: 1px solid #dddddd; padding-bottom: 10px;\"");

WriteLiteral(">\r\n        <span>");

            
            #line 4 "..\..\Areas\Reports\Views\System-System3.cshtml"
          // Label for the answered count comes from the localized report resources; the number
          // after the colon is Model.CompletedCount.
          Write(LocalResources.SystemReports._System3.TotalReplies);

            
            #line default
            #line hidden

WriteLiteral(": ");

            
            #line 4 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                 Write(Model.CompletedCount);

            
            #line default
            #line hidden

WriteLiteral("</span>,\r\n        <span>");

            
            #line 5 "..\..\Areas\Reports\Views\System-System3.cshtml"
          // The second summary entry pairs a localized label with Model.UncompletedCount, so the
          // summary reads as answered versus unanswered totals, separated by a literal comma.
          Write(LocalResources.SystemReports._System3.noReply);

            
            #line default
            #line hidden

WriteLiteral(": ");

            
            #line 5 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                           Write(Model.UncompletedCount);

            
            #line default
            #line hidden

WriteLiteral("</span>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"margin-top\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"system3-icons\"");

WriteLiteral(">\r\n");

            
            #line 8 "..\..\Areas\Reports\Views\System-System3.cshtml"
             // The whole icon row is skipped when GroupedOptions is null or has no entries, so no
             // option blocks, percentages or differences appear, even though AllOptions may still
             // list options.
             if (Model.GroupedOptions != null && Model.GroupedOptions.Any())
            {
                // Despite its name, this is true when at least one option has non-empty text; in
                // that case every block gets a title row, and options without text receive a
                // non-breaking space so all blocks keep the same height.
                var all_have_text = Model.AllOptions.Any(x => !String.IsNullOrEmpty(x.Text));
                // Total number of answers across the grouped options; it is the denominator for
                // every percentage in the loop and is computed once before iterating.
                var sum_of_csat = Model.GroupedOptions.Sum(sm => sm.Count);
                // Iterates over every defined option rather than only the grouped ones, so an
                // option nobody chose still gets an icon block and is shown with a count of 0.
                foreach (var option in Model.AllOptions)
                {

            
            #line default
            #line hidden

WriteLiteral("                    <div");

WriteLiteral(" class=\"icon-block\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"icon\"");

WriteLiteral(">\r\n                            <div>\r\n                                <img");

// Icon URL points to GetSatisfactionIcon on the Satisfaction controller with the option id; the
// empty area value makes the route resolve outside the Reports area this page belongs to.
WriteAttribute("src", Tuple.Create(" src=\"", 1017), Tuple.Create("\"", 1121)
            
            #line 16 "..\..\Areas\Reports\Views\System-System3.cshtml"
            , Tuple.Create(Tuple.Create("", 1023), Tuple.Create<System.Object, System.Int32>(Url.Action("GetSatisfactionIcon", new { controller = "Satisfaction", area = "", id = option.Id })
            
            #line default
            #line hidden
, 1023), false)
);

WriteLiteral(" width=\"40\"");

WriteLiteral(" height=\"40\"");

WriteLiteral(" data-toggle=\"tooltip\"");

// The option text becomes the tooltip title, HTML-encoded by WriteAttribute; the data-toggle
// attribute written just before lets a tooltip script pick it up.
WriteAttribute("title", Tuple.Create(" title=\"", 1167), Tuple.Create("\"", 1187)
            
            #line 16 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                       , Tuple.Create(Tuple.Create("", 1175), Tuple.Create<System.Object, System.Int32>(option.Text
            
            #line default
            #line hidden
, 1175), false)
);

WriteLiteral(" />\r\n                            </div>\r\n\r\n");

            
            #line 19 "..\..\Areas\Reports\Views\System-System3.cshtml"
                            // Title row is written for each option only while the flag computed
                            // before the loop is true; see that flag for how it is derived.
                            if (all_have_text)
                            {

            
            #line default
            #line hidden

WriteLiteral("                                <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">\r\n");

WriteLiteral("                                    ");

            
            #line 21 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               // The text is encoded first and then passed through Raw, so that
                               // the &nbsp; fallback is emitted as an entity and not escaped.
                               Write(Html.Raw(!string.IsNullOrEmpty(option.Text) ? Html.Encode(option.Text) : "&nbsp;"));

            
            #line default
            #line hidden

WriteLiteral("\r\n                                </div>\r\n");

            
            #line 23 "..\..\Areas\Reports\Views\System-System3.cshtml"
                            }

            
            #line default
            #line hidden

WriteLiteral("\r\n");

            
            #line 25 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               
                                // Looks up this option's answer count by OptionId; if several
                                // grouped entries share an OptionId, only the first is used.
                                var current_csat = Model.GroupedOptions.FirstOrDefault(fr => fr.OptionId == option.Id);
                                // An option with no grouped entry counts as zero answers rather
                                // than being skipped, which keeps the percentage and difference
                                // logic below uniform.
                                var current_csat_count = current_csat != null ? current_csat.Count : 0;
                                // Guards against dividing by zero: grouped entries can exist while
                                // all their counts are zero, and then neither the percentage nor
                                // the count nor the difference is written for any option.
                                if (sum_of_csat != 0)
                                {

            
            #line default
            #line hidden

WriteLiteral("                                    <div");

WriteLiteral(" class=\"percentage\"");

WriteLiteral(">");

            
            #line 29 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                             // Share of all answers, rounded to a whole percent
                                                             // with Math.Round's default midpoint-to-even rule.
                                                             // Example: 3 of 8 answers gives 37.5, which rounds
                                                             // to 38; 1 of 8 gives 12.5, which rounds to 12. The
                                                             // shares of all options therefore need not add up to
                                                             // exactly 100.
                                                             Write((int)Math.Round((double)current_csat_count / sum_of_csat * 100));

            
            #line default
            #line hidden

WriteLiteral("%</div>\r\n");

WriteLiteral("                                    <span");

WriteLiteral(" class=\"count\"");

WriteLiteral(">");

            
            #line 30 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                  // Absolute count written next to the percentage,
                                                                  // using the same value that fed the percentage
                                                                  // above.
                                                                  Write(current_csat_count);

            
            #line default
            #line hidden

WriteLiteral("</span>\r\n");

            
            #line 31 "..\..\Areas\Reports\Views\System-System3.cshtml"

                                        // The change against the previous period is only
                                        // considered when the previous grouping has any entries;
                                        // with an empty previous grouping no difference is written
                                        // for any option.
                                        if (Model.GroupedPreviousOptions.Any())
                                        {
                                            // Same OptionId lookup as for the current period,
                                            // taking the first match if there are duplicates.
                                            var current_csat_previous = Model.GroupedPreviousOptions.FirstOrDefault(fr => fr.OptionId == option.Id);
                                            // An option absent from the previous period counts as
                                            // 0 there, so its whole current count shows up as an
                                            // increase.
                                            var count_of_previous = current_csat_previous != null ? current_csat_previous.Count : 0;
                                            // Current minus previous. Example: 5 answers now and 3
                                            // before gives +2; 1 now and 4 before gives -3.
                                            var difference = current_csat_count - count_of_previous;

                                            // An unchanged count writes nothing at all, so only
                                            // real changes get the bracketed badge.
                                            if (difference != 0)
                                            {

            
            #line default
            #line hidden

WriteLiteral("                                            <span");

WriteLiteral(" class=\"count-difference\"");

WriteLiteral(">\r\n                                                (");

            
            #line 39 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                   // Adds an explicit plus sign for increases; negative
                                                   // numbers already carry their minus sign from
                                                   // formatting, so -3 prints as "-3" and +2 as "+2".
                                                   Write(string.Format(difference > 0 ? "+{0}" : "{0}", difference));

            
            #line default
            #line hidden

WriteLiteral("\r\n                                                <i");

// Builds the icon class from the fixed "fa" class plus an up caret for increases or a down caret
// for decreases; zero never reaches here because of the check above.
WriteAttribute("class", Tuple.Create(" class=\"", 2802), Tuple.Create("\"", 2864)
            
            #line 40 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                  , Tuple.Create(Tuple.Create("", 2810), Tuple.Create("fa", 2810), true)
            
            #line default
            #line hidden
            
            #line 40 "..\..\Areas\Reports\Views\System-System3.cshtml"
, Tuple.Create(Tuple.Create(" ", 2812), Tuple.Create<System.Object, System.Int32>(difference > 0 ? "fa-caret-up" : "fa-caret-down"
            
            #line default
            #line hidden
, 2813), false)
);

WriteLiteral("></i>)\r\n                                            </span>\r\n");

            
            #line 42 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                            }
                                        }
                                    }

            
            #line default
            #line hidden

WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

            
            #line 46 "..\..\Areas\Reports\Views\System-System3.cshtml"
                }
            }

            
            #line default
            #line hidden

WriteLiteral("        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"system3-flex-container\"");

WriteLiteral(">\r\n");

            
            #line 50 "..\..\Areas\Reports\Views\System-System3.cshtml"
         // The average panel with its name list and donut placeholder is written only when
         // Model.Average has a value; the script below still reads Average and treats null as 0.
         if (Model.Average != null)
        {

            
            #line default
            #line hidden

WriteLiteral("            <div");

WriteLiteral(" class=\"flex-child\"");

WriteLiteral(">\r\n");

            
            #line 52 "..\..\Areas\Reports\Views\System-System3.cshtml"
                 // Optional list of names shown above the average chart; each name is HTML-encoded
                 // by Write. A null list skips the block, while an empty list writes an empty
                 // wrapper div.
                 if (Model.SatisfactionAverageNames != null)
                {

            
            #line default
            #line hidden

WriteLiteral("                    <div");

WriteLiteral(" class=\"margin-bottom-big\"");

WriteLiteral(">\r\n");

            
            #line 54 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         foreach (var name in Model.SatisfactionAverageNames)
                        {

            
            #line default
            #line hidden

WriteLiteral("                            <div><strong>");

            
            #line 56 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                    Write(name);

            
            #line default
            #line hidden

WriteLiteral("</strong></div>\r\n");

            
            #line 57 "..\..\Areas\Reports\Views\System-System3.cshtml"
                        }

            
            #line default
            #line hidden

WriteLiteral("                    </div>\r\n");

            
            #line 59 "..\..\Areas\Reports\Views\System-System3.cshtml"
                }

            
            #line default
            #line hidden

WriteLiteral("\r\n                <div");

// Empty placeholder sized 200 by 200 pixels; the inline script fills it with a circliful donut
// once the document is ready.
WriteLiteral(" id=\"donut-chart-average\"");

WriteLiteral(" style=\"width: 200px; height: 200px;\"");

WriteLiteral("></div>\r\n            </div>\r\n");

            
            #line 62 "..\..\Areas\Reports\Views\System-System3.cshtml"
        }

            
            #line default
            #line hidden

WriteLiteral("\r\n");

            
            #line 64 "..\..\Areas\Reports\Views\System-System3.cshtml"
         // The NPS panel requires Model.Nps to have at least one entry; the table below reads
         // Model.Nps by NpsType for each of the three groups.
         if (Model.Nps.Any())
        {

            
            #line default
            #line hidden

WriteLiteral("            <div");

WriteLiteral(" class=\"flex-child\"");

WriteLiteral(">\r\n\r\n");

            
            #line 67 "..\..\Areas\Reports\Views\System-System3.cshtml"
                 // Same optional name list as in the average panel, here taken from
                 // SatisfactionNpsNames.
                 if (Model.SatisfactionNpsNames != null)
                {

            
            #line default
            #line hidden

WriteLiteral("                    <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n");

            
            #line 69 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         foreach (var name in Model.SatisfactionNpsNames)
                        {

            
            #line default
            #line hidden

WriteLiteral("                            <div><strong>");

            
            #line 71 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                    Write(name);

            
            #line default
            #line hidden

WriteLiteral("</strong></div>\r\n");

            
            #line 72 "..\..\Areas\Reports\Views\System-System3.cshtml"
                        }

            
            #line default
            #line hidden

WriteLiteral("                    </div>\r\n");

            
            #line 74 "..\..\Areas\Reports\Views\System-System3.cshtml"
                }

            
            #line default
            #line hidden

WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"left margin-right-big margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"horizontal-bar-chart margin-bottom\"");

WriteLiteral(" style=\"width: 400px;\"");

WriteLiteral(">\r\n");

            
            #line 77 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         // Each bar segment is written only when its percentage is above zero, so
                         // empty groups leave no zero-width element. Widths are percentages of the
                         // 400-pixel bar. Example: 20, 30 and 50 percent give segments of 80, 120
                         // and 200 pixels in red, orange and green order.
                         if (Model.NpsPercentage(NpsType.Detractors) > 0)
                        {

            
            #line default
            #line hidden

WriteLiteral("<div");

WriteAttribute("style", Tuple.Create(" style=\"", 4540), Tuple.Create("\"", 4638)
, Tuple.Create(Tuple.Create("", 4548), Tuple.Create("width:", 4548), true)
            
            #line 78 "..\..\Areas\Reports\Views\System-System3.cshtml"
       , Tuple.Create(Tuple.Create(" ", 4554), Tuple.Create<System.Object, System.Int32>(Model.NpsPercentage(NpsType.Detractors)
            
            #line default
            #line hidden
, 4555), false)
, Tuple.Create(Tuple.Create("", 4595), Tuple.Create("%;", 4595), true)
, Tuple.Create(Tuple.Create(" ", 4597), Tuple.Create("background-color:", 4598), true)
, Tuple.Create(Tuple.Create(" ", 4615), Tuple.Create("#C72E2E;", 4616), true)
, Tuple.Create(Tuple.Create(" ", 4624), Tuple.Create("color:", 4625), true)
, Tuple.Create(Tuple.Create(" ", 4631), Tuple.Create("white;", 4632), true)
);

WriteLiteral(">");

            
            #line 78 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                      Write(Model.NpsPercentage(NpsType.Detractors));

            
            #line default
            #line hidden

WriteLiteral("%</div>");

            
            #line 78 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                          }

            
            #line default
            #line hidden

WriteLiteral("                        ");

            
            #line 79 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         // Passive segment follows the detractor segment in the same bar and is
                         // skipped the same way when its percentage is zero.
                         if (Model.NpsPercentage(NpsType.Passives) > 0)
                        {

            
            #line default
            #line hidden

WriteLiteral("<div");

WriteAttribute("style", Tuple.Create(" style=\"", 4792), Tuple.Create("\"", 4888)
, Tuple.Create(Tuple.Create("", 4800), Tuple.Create("width:", 4800), true)
            
            #line 80 "..\..\Areas\Reports\Views\System-System3.cshtml"
       , Tuple.Create(Tuple.Create(" ", 4806), Tuple.Create<System.Object, System.Int32>(Model.NpsPercentage(NpsType.Passives)
            
            #line default
            #line hidden
, 4807), false)
, Tuple.Create(Tuple.Create("", 4845), Tuple.Create("%;", 4845), true)
, Tuple.Create(Tuple.Create(" ", 4847), Tuple.Create("background-color:", 4848), true)
, Tuple.Create(Tuple.Create(" ", 4865), Tuple.Create("#E79F2C;", 4866), true)
, Tuple.Create(Tuple.Create(" ", 4874), Tuple.Create("color:", 4875), true)
, Tuple.Create(Tuple.Create(" ", 4881), Tuple.Create("white;", 4882), true)
);

WriteLiteral(">");

            
            #line 80 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                     Write(Model.NpsPercentage(NpsType.Passives));

            
            #line default
            #line hidden

WriteLiteral("%</div>");

            
            #line 80 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                       }

            
            #line default
            #line hidden

WriteLiteral("                        ");

            
            #line 81 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         // Promoter segment closes the bar; because the three segments are written
                         // one after another, their visible order is always detractors, passives,
                         // promoters.
                         if (Model.NpsPercentage(NpsType.Promotes) > 0)
                        {

            
            #line default
            #line hidden

WriteLiteral("<div");

WriteAttribute("style", Tuple.Create(" style=\"", 5040), Tuple.Create("\"", 5136)
, Tuple.Create(Tuple.Create("", 5048), Tuple.Create("width:", 5048), true)
            
            #line 82 "..\..\Areas\Reports\Views\System-System3.cshtml"
       , Tuple.Create(Tuple.Create(" ", 5054), Tuple.Create<System.Object, System.Int32>(Model.NpsPercentage(NpsType.Promotes)
            
            #line default
            #line hidden
, 5055), false)
, Tuple.Create(Tuple.Create("", 5093), Tuple.Create("%;", 5093), true)
, Tuple.Create(Tuple.Create(" ", 5095), Tuple.Create("background-color:", 5096), true)
, Tuple.Create(Tuple.Create(" ", 5113), Tuple.Create("#73bb46;", 5114), true)
, Tuple.Create(Tuple.Create(" ", 5122), Tuple.Create("color:", 5123), true)
, Tuple.Create(Tuple.Create(" ", 5129), Tuple.Create("white;", 5130), true)
);

WriteLiteral(">");

            
            #line 82 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                    Write(Model.NpsPercentage(NpsType.Promotes));

            
            #line default
            #line hidden

WriteLiteral("%</div>");

            
            #line 82 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                        }

            
            #line default
            #line hidden

// Legend table follows the bar; each row repeats the segment colour in a legend box, then shows
// the group's label, the raw count and the percentage.
WriteLiteral("                    </div>\r\n\r\n                    <table>\r\n                        <tbody>\r\n                            <tr>\r\n                                <td><div");

WriteLiteral(" class=\"legend-box\"");

WriteLiteral(" style=\"background-color: #C72E2E; border-color: #861313;\"");

WriteLiteral("></div> ");

            
            #line 89 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                // Writing the enum value outputs the member name
                                                // itself as the label, unlike the CSAT legend, which
                                                // uses localized resources; the score range after it
                                                // is fixed text.
                                                Write(NpsType.Detractors);

            
            #line default
            #line hidden

WriteLiteral(" (0-6)</td>\r\n                                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

            
            #line 90 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                              // Raw count for the group, read from Model.Nps with
                                              // the NpsType key; the bracketed percentage after it
                                              // comes from Model.NpsPercentage.
                                              Write(Model.Nps[NpsType.Detractors]);

            
            #line default
            #line hidden

WriteLiteral("</td>\r\n                                <td>(");

            
            #line 91 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               Write(Model.NpsPercentage(NpsType.Detractors));

            
            #line default
            #line hidden

WriteLiteral("%)</td>\r\n                            </tr>\r\n                            <tr>\r\n                  " +
"              <td><div");

WriteLiteral(" class=\"legend-box\"");

WriteLiteral(" style=\"background-color: #E79F2C; border-color: #d78c14;\"");

WriteLiteral("></div> ");

            
            #line 94 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                   Write(NpsType.Passives);

            
            #line default
            #line hidden

WriteLiteral(" (7-8)</td>\r\n                                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

            
            #line 95 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                              Write(Model.Nps[NpsType.Passives]);

            
            #line default
            #line hidden

WriteLiteral("</td>\r\n                                <td>(");

            
            #line 96 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               Write(Model.NpsPercentage(NpsType.Passives));

            
            #line default
            #line hidden

WriteLiteral("%)</td>\r\n                            </tr>\r\n                            <tr>\r\n                  " +
"              <td><div");

WriteLiteral(" class=\"legend-box\"");

WriteLiteral(" style=\"background-color: #73bb46; border-color: #53a122;\"");

WriteLiteral("></div> ");

            
            #line 99 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                   Write(NpsType.Promotes);

            
            #line default
            #line hidden

WriteLiteral(" (9-10)</td>\r\n                                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

            
            #line 100 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                              Write(Model.Nps[NpsType.Promotes]);

            
            #line default
            #line hidden

WriteLiteral("</td>\r\n                                <td>(");

            
            #line 101 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               Write(Model.NpsPercentage(NpsType.Promotes));

            
            #line default
            #line hidden

WriteLiteral("%)</td>\r\n                            </tr>\r\n                        </tbody>\r\n              " +
"          <tfoot>\r\n                            <tr>\r\n                                <th");

WriteLiteral(" style=\"padding-right: 10px;\"");

WriteLiteral(">Net Promoter Score</th>\r\n                                <th");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(" class=\"margin-left\"");

WriteLiteral(">");

            
            #line 106 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                    // Footer score gets a leading plus only when
                                                                    // positive; zero prints as "0" and negative scores
                                                                    // keep their own minus sign.
                                                                    Write(string.Format("{0}{1}", Model.NpsScore > 0 ? "+" : "", Model.NpsScore));

            
            #line default
            #line hidden

WriteLiteral("</th>\r\n                            </tr>\r\n                        </tfoot>\r\n    " +
"                </table>\r\n\r\n                </div>\r\n\r\n                <div");

// Placeholder for the NPS donut, floated left beside the bar and table; the script maps the score
// onto the chart's percent range.
WriteLiteral(" id=\"donut-chart-nps\"");

WriteLiteral(" style=\"width: 200px; height: 200px;\"");

WriteLiteral(" class=\"left\"");

WriteLiteral("></div>\r\n\r\n            </div>\r\n");

            
            #line 114 "..\..\Areas\Reports\Views\System-System3.cshtml"
        }

            
            #line default
            #line hidden

WriteLiteral("\r\n");

            
            #line 116 "..\..\Areas\Reports\Views\System-System3.cshtml"
         // The CSAT panel is written only when at least one CSAT answer exists, which also keeps
         // its percentages from being shown for an empty total.
         if (Model.CsatTotal > 0)
        {

            
            #line default
            #line hidden

WriteLiteral("            <div");

WriteLiteral(" class=\"flex-child\"");

WriteLiteral(">\r\n\r\n");

            
            #line 119 "..\..\Areas\Reports\Views\System-System3.cshtml"
                 // Optional name list for the CSAT panel, handled like the other two panels.
                 if (Model.SatisfactionCsatNames != null)
                {

            
            #line default
            #line hidden

WriteLiteral("                    <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n");

            
            #line 121 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         foreach (var name in Model.SatisfactionCsatNames)
                        {

            
            #line default
            #line hidden

WriteLiteral("                            <div><strong>");

            
            #line 123 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                    Write(name);

            
            #line default
            #line hidden

WriteLiteral("</strong></div>\r\n");

            
            #line 124 "..\..\Areas\Reports\Views\System-System3.cshtml"
                        }

            
            #line default
            #line hidden

WriteLiteral("                    </div>\r\n");

            
            #line 126 "..\..\Areas\Reports\Views\System-System3.cshtml"
                }

            
            #line default
            #line hidden

WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"left margin-right-big margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"horizontal-bar-chart margin-bottom\"");

WriteLiteral(" style=\"width: 400px;\"");

WriteLiteral(">\r\n");

            
            #line 129 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         // Two-segment bar: negative in red, positive in green, each written only
                         // when its count is above zero; widths use the model's percentage
                         // properties.
                         if (Model.CsatNegative > 0)
                        {

            
            #line default
            #line hidden

WriteLiteral("<div");

WriteAttribute("style", Tuple.Create(" style=\"", 7793), Tuple.Create("\"", 7880)
, Tuple.Create(Tuple.Create("", 7801), Tuple.Create("width:", 7801), true)
            
            #line 130 "..\..\Areas\Reports\Views\System-System3.cshtml"
       , Tuple.Create(Tuple.Create(" ", 7807), Tuple.Create<System.Object, System.Int32>(Model.CsatNegativePercentage
            
            #line default
            #line hidden
, 7808), false)
, Tuple.Create(Tuple.Create("", 7837), Tuple.Create("%;", 7837), true)
, Tuple.Create(Tuple.Create(" ", 7839), Tuple.Create("background-color:", 7840), true)
, Tuple.Create(Tuple.Create(" ", 7857), Tuple.Create("#C72E2E;", 7858), true)
, Tuple.Create(Tuple.Create(" ", 7866), Tuple.Create("color:", 7867), true)
, Tuple.Create(Tuple.Create(" ", 7873), Tuple.Create("white;", 7874), true)
);

WriteLiteral(">");

            
            #line 130 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                Write(Model.CsatNegativePercentage);

            
            #line default
            #line hidden

WriteLiteral("%</div>");

            
            #line 130 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                 }

            
            #line default
            #line hidden

WriteLiteral("                        ");

            
            #line 131 "..\..\Areas\Reports\Views\System-System3.cshtml"
                         if (Model.CsatPositive > 0)
                        {

            
            #line default
            #line hidden

WriteLiteral("<div");

WriteAttribute("style", Tuple.Create(" style=\"", 8004), Tuple.Create("\"", 8091)
, Tuple.Create(Tuple.Create("", 8012), Tuple.Create("width:", 8012), true)
            
            #line 132 "..\..\Areas\Reports\Views\System-System3.cshtml"
       , Tuple.Create(Tuple.Create(" ", 8018), Tuple.Create<System.Object, System.Int32>(Model.CsatPositivePercentage
            
            #line default
            #line hidden
, 8019), false)
, Tuple.Create(Tuple.Create("", 8048), Tuple.Create("%;", 8048), true)
, Tuple.Create(Tuple.Create(" ", 8050), Tuple.Create("background-color:", 8051), true)
, Tuple.Create(Tuple.Create(" ", 8068), Tuple.Create("#73bb46;", 8069), true)
, Tuple.Create(Tuple.Create(" ", 8077), Tuple.Create("color:", 8078), true)
, Tuple.Create(Tuple.Create(" ", 8084), Tuple.Create("white;", 8085), true)
);

WriteLiteral(">");

            
            #line 132 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                Write(Model.CsatPositivePercentage);

            
            #line default
            #line hidden

WriteLiteral("%</div>");

            
            #line 132 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                 }

            
            #line default
            #line hidden

WriteLiteral("                    </div>\r\n\r\n                    <table>\r\n                        <tbody>\r\n                            <tr>\r\n                                <td><div");

WriteLiteral(" class=\"legend-box\"");

WriteLiteral(" style=\"background-color: #C72E2E; border-color: #861313;\"");

WriteLiteral("></div> ");

            
            #line 139 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                // CSAT legend labels come from localized resources,
                                                // while the rating ranges after them are fixed text.
                                                Write(LocalResources.SystemReports._System3.Negative);

            
            #line default
            #line hidden

WriteLiteral(" (1-3)</td>\r\n                                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

            
            #line 140 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                              Write(Model.CsatNegative);

            
            #line default
            #line hidden

WriteLiteral("</td>\r\n                                <td>(");

            
            #line 141 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               Write(Model.CsatNegativePercentage);

            
            #line default
            #line hidden

WriteLiteral("%)</td>\r\n                            </tr>\r\n                            <tr>\r\n                  " +
"              <td><div");

WriteLiteral(" class=\"legend-box\"");

WriteLiteral(" style=\"background-color: #73bb46; border-color: #53a122;\"");

WriteLiteral("></div> ");

            
            #line 144 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                Write(LocalResources.SystemReports._System3.Positive);

            
            #line default
            #line hidden

WriteLiteral(" (4-5)</td>\r\n                                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

            
            #line 145 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                              Write(Model.CsatPositive);

            
            #line default
            #line hidden

WriteLiteral("</td>\r\n                                <td>(");

            
            #line 146 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               Write(Model.CsatPositivePercentage);

            
            #line default
            #line hidden

WriteLiteral("%)</td>\r\n                            </tr>\r\n                        </tbody>\r\n              " +
"          <tfoot>\r\n                            <tr>\r\n                                <th");

WriteLiteral(" style=\"padding-right: 10px;\"");

WriteLiteral(">Customer Satisfaction Score</th>\r\n                                <th");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(" class=\"margin-left\"");

WriteLiteral(">");

            
            #line 151 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                    // The footer score is the positive percentage
                                                                    // itself, the same value the script feeds to the
                                                                    // CSAT donut.
                                                                    Write(Model.CsatPositivePercentage);

            
            #line default
            #line hidden

WriteLiteral("%</th>\r\n                            </tr>\r\n                        </tfoot>\r\n    " +
"                </table>\r\n\r\n                </div>\r\n\r\n                <div");

// CSAT donut placeholder; its colour is chosen in the script from the positive percentage.
WriteLiteral(" id=\"donut-chart-csat\"");

WriteLiteral(" style=\"width: 200px; height: 200px;\"");

WriteLiteral(" class=\"left\"");

WriteLiteral("></div>\r\n\r\n            </div>\r\n");

            
            #line 159 "..\..\Areas\Reports\Views\System-System3.cshtml"
        }

            
            #line default
            #line hidden

WriteLiteral("    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"margin-top-big\"");

WriteLiteral(">\r\n");

            
            #line 163 "..\..\Areas\Reports\Views\System-System3.cshtml"
     // The bulk delete button is written only for administrators and starts disabled;
     // SelectRowEvent in the script enables it while at least one grid row is selected.
     if (Model.LoggedUser.IsAdministrator)
    {

            
            #line default
            #line hidden

WriteLiteral("        <button disabled");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default delete-satisfactions\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o red\"");

WriteLiteral("></i> ");

            
            #line 164 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                         Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n");

            
            #line 165 "..\..\Areas\Reports\Views\System-System3.cshtml"
    }

            
            #line default
            #line hidden

WriteLiteral("    <a");

// Export link calls submitForm with "csv", which first saves the form state on the server and then
// navigates to the file download.
WriteLiteral(" href=\"javascript:submitForm(\'csv\')\"");

WriteLiteral(" class=\"btn btn-default btn-sm right\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9970), Tuple.Create("\"", 10028)
            
            #line 166 "..\..\Areas\Reports\Views\System-System3.cshtml"
                               , Tuple.Create(Tuple.Create("", 9978), Tuple.Create<System.Object, System.Int32>(LocalResources.SystemReports._System2.ExportToCsv
            
            #line default
            #line hidden
, 9978), false)
);

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-table\"");

WriteLiteral("></i>\r\n    </a>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"margin-top-big\"");

WriteLiteral(">\r\n    <table");

// Empty table and pager elements that jqGrid turns into the paged list of individual ratings.
WriteLiteral(" id=\"jqGrid\"");

WriteLiteral("></table>\r\n    <div");

WriteLiteral(" id=\"jqGridPager\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n<div");

// Single-rating confirmation dialog, kept hidden until jQuery UI opens it from deleteSatisfaction.
WriteLiteral(" id=\"dialog-confirm\"");

WriteLiteral(" title=\"Smazat hodnocení\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>Opravdu si přejete smazat hodnocení?</p>\r\n</div>\r\n\r\n<div");

// Bulk confirmation dialog, opened by the delete button only when selectedIds is not empty.
WriteLiteral(" id=\"dialog-confirm-satisfactions\"");

WriteLiteral(" title=\"Smazat hodnocení\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

// Page-level script state: selectedIds holds the grid row ids ticked for bulk delete, and
// selectedId holds the one row chosen through its action link. serializeObject turns form fields
// into a plain object; repeated names become arrays. Example: two fields named "services" with
// values 1 and 2 give {services: ["1","2"]}, and a field with no value becomes an empty string.
WriteLiteral("></span>Opravdu si přejete smazat hodnocení?</p>\r\n</div>\r\n\r\n<script>\r\n    var selectedIds " +
"= [];\r\n    var selectedId = \"\";\r\n    $.fn.serializeObject = function() {\r\n        var " +
"o = {};\r\n        var a = this.serializeArray();\r\n        $.each(a, function() {\r\n         " +
"   if (o[this.name]) {\r\n                if (!o[this.name].push) {\r\n                    o" +
"[this.name] = [o[this.name]];\r\n                }\r\n                o[this.name].push(this" +
".value || \'\');\r\n            } else {\r\n                o[this.name] = this.value || \'\';\r\n " +
"           }\r\n        });\r\n        return o;\r\n    };\r\n\r\n\r\n    $(document).ready(functio" +
"n () {\r\n\r\n        var percent = ");

            
            #line 231 "..\..\Areas\Reports\Views\System-System3.cshtml"
                 // Average as a whole percent, with a null average treated as 0. Example: 0.42
                 // becomes 42, which the colour rule after it shows in orange.
                 Write(Math.Round((Model.Average != null ? Model.Average.Value : 0) * 100));

            
            #line default
            #line hidden

// Colour bands for the average donut: below 20 red, below 80 orange, otherwise green; the variable
// color is reused by the NPS and CSAT charts after being reassigned there.
WriteLiteral(";\r\n        var color;\r\n\r\n        if (percent < 20) { color = \'#C72E2E\' }\r\n     " +
"   else if (percent < 80) { color = \'#E79F2C \' }\r\n        else color = \'#73bb46\';\r\n\r" +
"\n        $(\"#donut-chart-average\").circliful({\r\n            percent: percent,\r\n           " +
" animation: 1,\r\n            backgroundColor: \'#e1e1e1\',\r\n            foregroundColor: col" +
"or,\r\n            fontColor: color,\r\n            foregroundBorderWidth: 10,\r\n            ba" +
"ckgroundBorderWidth: 10,\r\n            text: \'Ø\',\r\n        });\r\n\r\n\r\n        var nps_score =" +
" ");

            
            #line 252 "..\..\Areas\Reports\Views\System-System3.cshtml"
                 // NPS score written as a bare number into the script; the chart code below
                 // depends on it being numeric.
                 Write(Model.NpsScore);

            
            #line default
            #line hidden

// The donut percent shifts the score into 0 to 100: -100 maps to 0, 0 to 50 and +100 to 100; -40
// gives 30. The displayed text is the score itself with a plus sign when positive. Colours:
// negative red, below 50 orange, otherwise green.
WriteLiteral(";\r\n\r\n        if (nps_score < 0) { color = \'#C72E2E\' }\r\n        else if (nps_score" +
" < 50) { color = \'#E79F2C \' }\r\n        else color = \'#73bb46\';\r\n\r\n        $(\"#donut-cha" +
"rt-nps\").circliful({\r\n            percent: nps_score/2 + 50,\r\n            replacePercentag" +
"eByText: nps_score > 0 ? \'+\' + nps_score : nps_score,\r\n            animation: 1,\r\n         " +
"   backgroundColor: \'#e1e1e1\',\r\n            foregroundColor: color,\r\n            fontColo" +
"r: color,\r\n            foregroundBorderWidth: 10,\r\n            backgroundBorderWidth: 10,\r\n" +
"            text: \'NPS\',\r\n        });\r\n\r\n\r\n        var csat = ");

            
            #line 275 "..\..\Areas\Reports\Views\System-System3.cshtml"
            // CSAT donut value is the positive percentage, using the same 20 and 80 thresholds as
            // the average chart.
            Write(Model.CsatPositivePercentage);

            
            #line default
            #line hidden

WriteLiteral(";\r\n\r\n        if (csat < 20) { color = \'#C72E2E\' }\r\n        else if (csat < 80) { col" +
"or = \'#E79F2C \' }\r\n        else color = \'#73bb46\';\r\n\r\n        $(\"#donut-chart-csat\").circ" +
"liful({\r\n            percent: csat,\r\n            animation: 1,\r\n            backgroundColor:" +
" \'#e1e1e1\',\r\n            foregroundColor: color,\r\n            fontColor: color,\r\n            f" +
"oregroundBorderWidth: 10,\r\n            backgroundBorderWidth: 10,\r\n            text: \'CSAT\',\r" +
"\n        });\r\n\r\n\r\n        emptyMsgDatasDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><sp" +
"an>");

            
            #line 299 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                             // The "no data" resource is written unencoded, so
                                                                                             // any markup it contains renders as HTML inside the
                                                                                             // hidden message box that replaces the grid when a
                                                                                             // load returns no rows.
                                                                                             Write(Html.Raw(LocalResources.SystemReports._System3.ThereAreNoData));

            
            #line default
            #line hidden

WriteLiteral("</span></div>\");\r\n        $(\"#jqGrid\").jqGrid({\r\n            url: \'");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
             // Url.Action with only an action name resolves against the current controller and
             // area, so grid data comes from the ChartData action serving this report.
             Write(Url.Action("ChartData"));

            
            #line default
            #line hidden

WriteLiteral("\', // + \"?satisfactions=\" + \'");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                           Write(Model.SelectedQuestions == null ? null : string.Join(",", Model.SelectedQuestions));

            
            #line default
            #line hidden

WriteLiteral("&operators=");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                        Write(Model.OperatorsProviderKeys == null ? null : string.Join(",", Model.OperatorsProviderKeys.Select(sl => string.IsNullOrEmpty(sl) ? "-1" : sl)));

            
            #line default
            #line hidden

WriteLiteral("&services=");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                                                                                                                                                                                             Write(Model.SelectedServices == null ? null : string.Join(",", Model.SelectedServices.Select(sl => sl ?? -1)));

            
            #line default
            #line hidden

WriteLiteral("&submitters=");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(Model.SubmittersProviderKeys == null ? null : string.Join(",", Model.SubmittersProviderKeys));

            
            #line default
            #line hidden

WriteLiteral("&customers=");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(Model.SelectedCustomers == null ? null : string.Join(",", Model.SelectedCustomers.Select(sl => sl ?? -1)));

            
            #line default
            #line hidden

WriteLiteral("&timespan=");

            
            #line 301 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(Model.Timespan);

            
            #line default
            #line hidden

// postData holds the form object captured once when the grid is created, so reloads and page
// changes post those same filter values. Requests are POSTs expecting JSON, and the hidden Id
// column is the key passed to selection callbacks and used for delete ids.
WriteLiteral("\',\r\n            postData: {\r\n                data: $(\"#System3Form\").serializeOb" +
"ject()\r\n            },\r\n            mtype: \"POST\",\r\n            styleUI: \'Bootstrap\',\r\n   " +
"         datatype: \"json\",\r\n            colModel: [\r\n              { name: \'Id\', hidden: true" +
", key: true }, //this id gets onSelectRow/All\r\n              { label: \'");

            
            #line 312 "..\..\Areas\Reports\Views\System-System3.cshtml"
                  // Column headers are localized resource strings; each column with a formatter
                  // gets its HTML from one of the functions defined further down the script.
                  Write(GlobalResources.Global.TicketBig);

            
            #line default
            #line hidden

WriteLiteral("\', name: \'Subject\', formatter: ticketIdRefFormat, width: 150 },\r\n              { lab" +
"el: \'");

            
            #line 313 "..\..\Areas\Reports\Views\System-System3.cshtml"
                Write(LocalResources.SystemReports._System3.Submitter);

            
            #line default
            #line hidden

WriteLiteral("\', name: \'Submitter\', formatter: submitterFormat, width: 170 },\r\n              { lab" +
"el: \'");

            
            #line 314 "..\..\Areas\Reports\Views\System-System3.cshtml"
                Write(LocalResources.SystemReports._System3.Operator);

            
            #line default
            #line hidden

WriteLiteral("\', name: \'Solver\', formatter: solverFormat, width: 150 },\r\n              { label: " +
"\'");

            
            #line 315 "..\..\Areas\Reports\Views\System-System3.cshtml"
                Write(LocalResources.SystemReports._System3.Date);

            
            #line default
            #line hidden

WriteLiteral("\', name: \'Date\', width: 150 },\r\n              { label: \'");

            
            #line 316 "..\..\Areas\Reports\Views\System-System3.cshtml"
                Write(LocalResources.SystemReports._System3.Rating);

            
            #line default
            #line hidden

WriteLiteral("\', name: \'SatisfactionOptionId\', formatter: satisfactionOptionFormat, width: 150, cl" +
"asses: \"jqgrid-image-center\" },\r\n              { label: \'");

            
            #line 317 "..\..\Areas\Reports\Views\System-System3.cshtml"
                Write(LocalResources.SystemReports._System3.Comment);

            
            #line default
            #line hidden

WriteLiteral("\', name: \'Comment\', width: 250, formatter: commentFormat },\r\n");

            
            #line 318 "..\..\Areas\Reports\Views\System-System3.cshtml"
              // The actions column, which holds the per-row delete link, is added to the column
              // list only for administrators, matching the bulk button above.
              if (Model.LoggedUser.IsAdministrator)
              {

            
            #line default
            #line hidden

WriteLiteral("                  ");

WriteLiteral("\r\n                  {\r\n                  label: \"");

            
            #line 323 "..\..\Areas\Reports\Views\System-System3.cshtml"
                      Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden

WriteLiteral("\",\r\n                    name: \"actions\",\r\n                    sortable: false,\r\n " +
"                   formatter: myActions,\r\n                    search: false,\r\n                   " +
" title: false,\r\n                    fixed: true,\r\n                    width: 70,\r\n            " +
"        align: \'center\',\r\n                  },\r\n                  ");

WriteLiteral("\r\n");

            
            #line 333 "..\..\Areas\Reports\Views\System-System3.cshtml"
              }

            
            #line default
            #line hidden

// Grid shows 20 rows by default, newest first, with multiselect checkboxes. Single and select-all
// events both go through SelectRowEvent so selectedIds stays in step with the ticks. After each
// load, an empty result hides the grid and shows the no-data box. Both dialogs POST JSON ids to
// the delete actions and reload the grid only on success. The bulk button opens its dialog only
// when something is selected.
WriteLiteral("            ],\r\n            viewrecords: true,\r\n            multiselect: true,\r\n     " +
"       shrinkToFit: true,\r\n            sortname: \'Date\',\r\n            sortorder: \'Desc\',\r\n " +
"           autowidth: true,\r\n            height: \'auto\',\r\n            rowNum: 20,\r\n           " +
" scrollOffset: 0,\r\n            rowList: [20, 30, 50],\r\n            onSelectRow: function (id, " +
"isSelected) {\r\n                SelectRowEvent(id, isSelected);\r\n            },\r\n           " +
" onSelectAll: function (id, isSelected) {\r\n                for (i = 0; i < id.length; i++) {" +
"\r\n                    SelectRowEvent(id[i], isSelected)\r\n                }\r\n            " +
"},\r\n            loadComplete: function (data) {\r\n                var ts = this;\r\n            " +
"    if (ts.p.reccount === 0) {\r\n                    $(this).hide();\r\n                   " +
" emptyMsgDatasDiv.show();\r\n                } else {\r\n                    $(this).show();\r\n  " +
"                  emptyMsgDatasDiv.hide();\r\n                }\r\n            },\r\n           " +
" pager: \"#jqGridPager\",\r\n        });\r\n        emptyMsgDatasDiv.insertAfter($(\"#jqGrid\").pare" +
"nt());\r\n        $(\'#jqGrid\').jqGrid(\'navGrid\', \"#jqGridPager\", {\r\n            search: false, /" +
"/ show search button on the toolbar\r\n            add: false,\r\n            edit: false,\r\n    " +
"        del: false,\r\n            refresh: true\r\n        });\r\n\r\n        $(\"#dialog-confirm\")." +
"dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"a" +
"uto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [{\r\n " +
"               text: Localization_Yes,\r\n                click: function () {\r\n                 " +
"   $.ajax({\r\n                        url: RQ_URL + \"/Reports/System/DeleteSatisfaction\",\r\n    " +
"                    type: \"POST\",\r\n                        data: JSON.stringify({\r\n           " +
"                 id: selectedId\r\n                        }),\r\n                        type: \"P" +
"OST\",\r\n                        contentType: \"application/json; charset=utf-8\",\r\n             " +
"           success: function (data) {\r\n                            $(\'#jqGrid\').trigger(\"reload" +
"Grid\");\r\n                            $(\"#dialog-confirm\").dialog(\"close\");\r\n                 " +
"       },\r\n                    });\r\n                }\r\n            }, {\r\n                text: " +
"Localization_No,\r\n                click: function () {\r\n                    $(this).dialog(\"cl" +
"ose\");\r\n                }\r\n            }]\r\n        });\r\n\r\n        $(\"#dialog-confirm-satisf" +
"actions\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            w" +
"idth: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [{" +
"\r\n                text: Localization_Yes,\r\n                click: function () {\r\n              " +
"      $.ajax({\r\n                        url: RQ_URL + \"/Reports/System/DeleteSatisfactions\",\r\n " +
"                       type: \"POST\",\r\n                        data: JSON.stringify({\r\n          " +
"                  ids: selectedIds\r\n                        }),\r\n                        type: \"" +
"POST\",\r\n                        contentType: \"application/json; charset=utf-8\",\r\n            " +
"            success: function (data) {\r\n                            $(\'#jqGrid\').trigger(\"reloadG" +
"rid\");\r\n                            $(\"#dialog-confirm-satisfactions\").dialog(\"close\");\r\n         " +
"               },\r\n                    });\r\n                }\r\n            }, {\r\n                " +
"text: Localization_No,\r\n                click: function () {\r\n                    $(this).dialog" +
"(\"close\");\r\n                }\r\n            }]\r\n        });\r\n\r\n        $(\".delete-satisfacti" +
"ons\").click(function () {\r\n            if (selectedIds.length > 0) {\r\n                $(\"#di" +
"alog-confirm-satisfactions\").dialog(\"open\");\r\n            }\r\n        });\r\n\r\n    });\r\n\r\n " +
"   function ticketIdRefFormat(cellValue, options, rowObject) {\r\n        var subjectHtml = \"<" +
"a href=\'\" + RQ_URL + \"/Tickets/Show/\" + rowObject.TicketREF + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\";\r\n" +
"        return subjectHtml;\r\n    }\r\n\r\n    function solverFormat(cellValue, options, rowObject)" +
" {\r\n        var solverHtml = cellValue != null ? \"<a href=\'javascript:void(0)\' class=\'user-in" +
"fo\' data-userproviderkey=\'\" + rowObject.SolverKey + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\" : \"");

            
            #line 425 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                        // A solver cell without a value falls back to a
                                                                                        // localized resource written unencoded; present
                                                                                        // names are HTML-encoded and carry SolverKey in
                                                                                        // data-userproviderkey for elements using the
                                                                                        // user-info class.
                                                                                        Write(Html.Raw(LocalResources.Customer.Edit.WithoutSolver));

            
            #line default
            #line hidden

// A null rating shows fixed text instead of an icon; otherwise a 30-pixel icon is loaded from the
// Satisfaction icon URL for that option id. The submitter formatter that starts here mirrors the
// solver one but uses SubmitterKey.
WriteLiteral("\";\r\n        return solverHtml;\r\n    }\r\n\r\n    function satisfactionOptionFormat(c" +
"ellValue, options, rowObject) {\r\n        var satisfactionOptionHtml = cellValue != null ? \"<im" +
"g src=\'\" + RQ_URL + \"/Satisfaction/GetSatisfactionIcon/\" + cellValue + \"\' width=\'30\' height=" +
"\'30\' data-toggle=\'tooltip\' />\" : \"Nehodnoceno\";\r\n        return satisfactionOptionHtml;\r\n  " +
"  }\r\n\r\n    function submitterFormat(cellValue, options, rowObject) {\r\n        var submitter" +
"Html = cellValue != null ? \"<a href=\'javascript:void(0)\' class=\'user-info\' data-userproviderk" +
"ey=\'\" + rowObject.SubmitterKey + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\" : \"");

            
            #line 434 "..\..\Areas\Reports\Views\System-System3.cshtml"
                                                                                     // The submitter fallback reuses the same resource as
                                                                                     // the solver fallback above.
                                                                                     Write(Html.Raw(LocalResources.Customer.Edit.WithoutSolver));

            
            #line default
            #line hidden

// Non-empty comments are HTML-encoded and shown quoted in italics; null or empty comments show
// nothing. SelectRowEvent adds an id only if absent and removes it only if present, so repeated
// events keep the array free of duplicates, then toggles the bulk button. submitForm sets
// FileType, saves the form via System3SaveModel, and only after that succeeds navigates to
// System3File.
WriteLiteral("\";\r\n        return submitterHtml;\r\n    }\r\n\r\n    function commentFormat(cellValue, o" +
"ptions, rowObject){\r\n        var commentHtml = cellValue != null && cellValue != \"\" ? \"<i>\\" +
"\"\"+$.jgrid.htmlEncode(cellValue)+\"\\\"</i>\" : \"\";\r\n        return commentHtml;\r\n    }\r\n\r\n    function myActi" +
"ons(cellValue, options, rowObject) {\r\n        var actionsHtml = \"<a class=\'jqgrid-bootstrap-tabl" +
"e-delete\' data-toggle=\'tooltip\' title=\'\" + Localization_Delete + \"\' href=\\\"javascript:deleteS" +
"atisfaction(\'\" + rowObject.Id +\"\')\\\" ><i class=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r\n  " +
"      return actionsHtml;\r\n    }\r\n\r\n    function SelectRowEvent(id, isSelected) {\r\n        i" +
"f (isSelected) {\r\n            //item selected, add index to array\r\n            if (selectedId" +
"s.indexOf(id) == -1) {\r\n                selectedIds.push(id);\r\n            }\r\n        }\r\n   " +
"     else {\r\n            //item deselected, remove from array\r\n            var index = sele" +
"ctedIds.indexOf(id)\r\n\r\n            if (index != -1) {\r\n                selectedIds.splice(inde" +
"x, 1);\r\n            }\r\n        }\r\n        $(\'.delete-satisfactions\').prop(\'disabled\', select" +
"edIds.length == 0);\r\n    }\r\n\r\n    function deleteSatisfaction(id) {\r\n        selectedId = i" +
"d;\r\n        $(\"#dialog-confirm\").dialog(\"open\");\r\n    }\r\n\r\n    function submitForm(fileType" +
") {\r\n        $(\"#FileType\").val(fileType);\r\n\r\n        $.ajax({\r\n            url: RQ_URL + \'/Re" +
"ports/System/System3SaveModel\',\r\n            type: \"POST\",\r\n            data: $(\"#System3F" +
"orm\").serialize(),\r\n            cache: false,\r\n        }).done(function (data) {\r\n            w" +
"indow.location = RQ_URL + \"/Reports/System/System3File\";\r\n        }).fail(function (error) {\r" +
"\n        });\r\n    }\r\n</script>");

        }
    }
}
#pragma warning restore 1591
