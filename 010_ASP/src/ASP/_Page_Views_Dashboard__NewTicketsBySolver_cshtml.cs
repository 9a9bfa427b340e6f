/*
 * Renders one dashboard widget as a Highcharts chart of new tickets per solver: an empty div
 * carrying a random id and the item's Id, followed by a script that builds the chart options as
 * JavaScript text. The settings' Group value picks one of two x-axis layouts: solver titles as
 * categories with plain numeric points, or a datetime axis with [Date.UTC(...), count] points plus
 * per-period label formats and tick spacing. ChartType picks the default line chart or a column
 * chart. Each solver in Model.Solver becomes one series, with one point for every row of
 * Model.GroupBySolver and 0 where that row has no count for the solver.
 */
namespace ASP
{
    #line hidden
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using LocalResources;
    using Requestor;
    using Requestor.Application;
    using Requestor.Application.Core;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    
    /// <summary>
    /// View page typed to DashboardItemModel; Model.Settings must be a NewTicketBySolverSettings
    /// for Execute to get past its first use of the settings.
    /// </summary>
    public class _Page_Views_Dashboard__NewTicketsBySolver_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__NewTicketsBySolver_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running HTTP application cast to global_asax; the cast throws
        /// InvalidCastException if the application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole widget in one pass, and the order of writes is the order of the emitted
        /// JavaScript, so moving a write breaks the object literal's syntax.
        /// </summary>
        public override void Execute()
        {

// A random name gives each render its own element id, so several widgets on one page each hand
// Highcharts a different container.
string chartId = System.IO.Path.GetRandomFileName();
var dashboard = this.Model.Settings as NewTicketBySolverSettings;

            
        #line default
        #line hidden
WriteLiteral("\r\n<div");

// Emits id="<chartId>" on the container div; the same chartId is written below as the Highcharts
// target, so the two must stay equal.
WriteAttribute("id", Tuple.Create(" id=\"", 201), Tuple.Create("\"", 211)
, Tuple.Create(Tuple.Create("", 206), Tuple.Create<System.Object, System.Int32>(chartId, 206), false)
);

// data-id carries Model.Id on the element, separate from the random id used for rendering.
WriteLiteral(" data-id=\"");

            
            #line 21 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                  Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

// The script opens the Highcharts.chart call in a single-quoted JavaScript string, so chartId is
// written raw inside those quotes.
WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 24 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
              Write(chartId);

            
            #line default
            #line hidden
// Fixed eight-colour palette; series beyond the eighth reuse these colours from the start.
WriteLiteral("\', {\r\n        colors: [\"#00A0DC\", \"#8D6CAB\", \"#DD5143\", \"#E68523\", \"#00AEB3\", \"#EDB220\"" +
", \"#DC4B89\", \"#7CBB2F\"],\r\n        title: {\r\n            text: \'\',\r\n        },\r\n       " +
" subtitle: {\r\n            text: \'");

            
            #line 29 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
              // The period text goes into a single-quoted JavaScript string without JavaScript
              // escaping, so it must not contain a quote or line break.
              Write(Html.Raw(dashboard.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n");

            
            #line 31 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
            // Solver grouping gives a category axis; every other Group value falls to the datetime
            // axis under default.
            switch (dashboard.Group)
            {
                                         case HistoryTimePeriodType.Solver:

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                categories: [");

            
            #line 34 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                      // One category per GroupBySolver row, in list order; the
                                      // series data below walk the same list, so the nth value
                                      // lines up with the nth title.
                                      foreach (var solver in Model.GroupBySolver)
                                      {

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                \'");

            
            #line 36 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                // JavaScriptStringEncode escapes quotes and backslashes, so a
                                // title such as O'Neil stays inside its single-quoted literal;
                                // Html.Raw then stops HTML encoding on top of that.
                                Write(Html.Raw(HttpUtility.JavaScriptStringEncode(solver.Title)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                            ");

WriteLiteral("\r\n");

            
            #line 38 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                      }

            
            #line default
            #line hidden
WriteLiteral("                ],\r\n                ");

WriteLiteral("\r\n");

                                         break;
                                     // Datetime axis: labels take their format from page-level
                                     // JavaScript variables (highchartsDatetimeFormatHour and the
                                     // rest), which must already be defined when this script runs.
                                     default:

WriteLiteral("                    ");

WriteLiteral("\r\n            type: \'datetime\',\r\n            labels: {\r\n");

            
            #line 46 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
            // A Group outside Hour, Day, Week, Month and Year matches no case here, so the labels
            // object is written without a format.
            switch (dashboard.Group)
            {
                                        case HistoryTimePeriodType.Hour:

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                        format: \'{value: \' + highchartsDatetimeFormatHour + \'}\'" +
",\r\n                                ");

WriteLiteral("\r\n");

            
            #line 49 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Day:

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n          " +
"                          ");

WriteLiteral("\r\n");

            
            #line 52 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Week:
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n        format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n          " +
"                          ");

WriteLiteral("\r\n");

            
            #line 54 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Month:
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n    format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n        ");

WriteLiteral("\r\n");

            
            #line 56 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Year:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n    format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n            ");

WriteLiteral("\r\n");

            
            #line 58 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
            }

            
            #line default
            #line hidden
WriteLiteral("            },\r\n\r\n");

            
            #line 62 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
            // Tick spacing in milliseconds, since 36e5 is 3,600,000 ms, one hour; for Day, 24 *
            // 36e5 = 86,400,000 ms. As with the labels, a Group outside the five periods writes no
            // tickInterval.
            switch (dashboard.Group)
            {
                                        case HistoryTimePeriodType.Hour:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");

            
            #line 65 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Day:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");

            
            #line 68 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Week:
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");

            
            #line 70 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Month:
            
            #line default
            #line hidden
WriteLiteral("                 ");

// Months are approximated as 30 days; minTickInterval of 28 days keeps Highcharts from placing
// ticks closer than the shortest month.
WriteLiteral(@"
            tickInterval: 30 * 24 * 36e5, // one month
            minTickInterval: 28 * 24 * 36e5,
            ");

WriteLiteral("\r\n");

            
            #line 73 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    case HistoryTimePeriodType.Year:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 ");

WriteLiteral("\r\n");

            
            #line 75 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
            }

            
            #line default
            #line hidden
// Written for every datetime grouping after the period switches, giving Highcharts a format for
// each unit it may choose when zooming.
WriteLiteral("                dateTimeLabelFormats: {\r\n                    second: highchartsDat" +
"etimeFormatSecond,\r\n                    minute: highchartsDatetimeFormatMinute" +
",\r\n                    hour: highchartsDatetimeFormatHour,\r\n                    d" +
"ay: highchartsDatetimeFormatDay,\r\n                    week: highchartsDatetim" +
"eFormatWeek,\r\n                    month: highchartsDatetimeFormatMonth,\r\n      " +
"              year: highchartsDatetimeFormatYear\r\n                }\r\n         " +
"       ");

WriteLiteral("\r\n");

                                         break;
            }

WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n");

            
            #line 90 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
            // ChartType 1 sets no chart.type, so Highcharts draws its default line series; any
            // other value writes a column chart.
            if (dashboard.ChartType == 1)
            {

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n                yAxis: {\r\n                    min: 0,\r\n                    allow" +
"Decimals: false,\r\n                     title: {\r\n                         text" +
": \'");

            
            #line 95 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                           Write(Html.Raw(LocalResources.Dashboard._NewTicketsByCustomer.Tickets));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n                     },\r\n                 },\r\n                 ");

WriteLiteral("\r\n");

            
            #line 99 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("             ");

// Column variant: same y-axis floor and whole-number ticks as the line variant, plus narrowed,
// borderless columns.
WriteLiteral(@"
             chart: {
                 type: 'column'
             },
             yAxis: {
                 min: 0,
                 allowDecimals: false,
                 title: {
                     text: '");

            
            #line 108 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                       Write(Html.Raw(LocalResources.Dashboard._NewTicketsByCustomer.Tickets));

            
            #line default
            #line hidden
WriteLiteral(@"'
                 },
                 type: 'Tickets'
             },
             plotOptions: {
                 column: {
                    pointPadding: 0.2,
                    borderWidth: 0,
                 }
             },
             ");

WriteLiteral("\r\n");

            
            #line 119 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        series: [\r\n");

            
            #line 121 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
          // One series per solver, sorted ascending by Value, which also sets series and legend
          // order.
          foreach (var item in Model.Solver.OrderBy(or => or.Value))
          {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                {\r\n                    name: \'");

            
            #line 124 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                     // Each Key must hold a ';' with the display name after it, e.g. "7;Smith"
                     // gives name Smith; a key without ';' makes [1] throw
                     // IndexOutOfRangeException.
                     Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Key.Split(';')[1])));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    data: [\r\n");

            
            #line 126 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                          // Every row yields exactly one point for this solver, so all series have
                          // as many points as there are rows and stay aligned with the categories.
                          foreach (var row in Model.GroupBySolver)
                          {
                              // Key lookup uses the full solver key, not the display name split
                              // off above.
                              if (row.Solvers.ContainsKey(item.Key))
                              {
                                switch (dashboard.Group)
                                {

                                                        case HistoryTimePeriodType.Solver:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 133 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                       // Category mode writes bare values, each followed by a
                                       // comma; JavaScript accepts the trailing comma after the
                                       // last one.
                                       Write(Html.Raw(row.Solvers[item.Key].ToString() + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 135 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                            break;
                                        default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 137 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                       // JavaScript Date.UTC counts months from zero, hence Month
                                       // - 1: a row at 5 March 14:30:00 becomes
                                       // Date.UTC(year,2,5,14,30,0). Times are passed as UTC, so
                                       // the chart shows the stored clock values unchanged.
                                       Write(Html.Raw("[Date.UTC(" + row.DateTime.Year + "," + (row.DateTime.Month - 1) + "," + row.DateTime.Day + "," + row.DateTime.Hour + "," + row.DateTime.Minute + "," + row.DateTime.Second + ")," + row.Solvers[item.Key].ToString() + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 139 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                            break;
                                    }
                              }
                              else
                              {
                                // A missing count is written as an explicit 0 rather than skipped,
                                // keeping the per-row point count equal across series.
                                switch (dashboard.Group)
                                {
                                   
                                    case HistoryTimePeriodType.Solver:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 150 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                       // Zero placeholder for category mode, matching the value
                                       // format written for present counts.
                                       Write(Html.Raw("0,"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 152 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                    default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 154 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                       // Zero placeholder for datetime mode, keeping the row's
                                       // timestamp so the line drops to zero at that period
                                       // instead of skipping it.
                                       Write(Html.Raw("[Date.UTC(" + row.DateTime.Year + "," + (row.DateTime.Month - 1) + "," + row.DateTime.Day + "," + row.DateTime.Hour + "," + row.DateTime.Minute + "," + row.DateTime.Second + "),0],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 156 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
                                        break;
                                }
                              }
                          }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n                ");

WriteLiteral("\r\n");

            
            #line 160 "..\..\Views\Dashboard\_NewTicketsBySolver.cshtml"
          }

            
            #line default
            #line hidden
// Closes the series array, the options object and the Highcharts.chart call, then the script
// element.
WriteLiteral("        ]\r\n    });\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
