/*
 * Renders the calendar create-or-edit screen as HTML with an inline jQuery script, and picks
 * create or edit mode from whether the request path ends in "New". The first tab holds the
 * calendar form and a week table with one row per weekday, starting at the current culture's first
 * day of week. Each row carries a working-day checkbox, an all-day checkbox and any number of
 * from/till time pairs. The second tab and two dialog forms manage the calendar's holidays through
 * a jqGrid and AJAX posts, and all of these need an existing calendar id. The script reads the
 * week table back by row and column position, so the server-rendered cell order and the script's
 * position arithmetic must stay in step.
 */
using System.Globalization;

namespace ASP
{
    using System.Linq;
    
    
    #line 1 "..\..\Views\Calendars\_Calendar.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using System;
    using System.Collections.Generic;
    
    #line 2 "..\..\Views\Calendars\_Calendar.cshtml"

    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 3 "..\..\Views\Calendars\_Calendar.cshtml"
    using Requestor.Application.Core.Holidays;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Calendars\_Calendar.cshtml"

    #line default
    #line hidden
    using Trirand;
    
    #line 6 "..\..\Views\Calendars\_Calendar.cshtml"
    using Trirand.Web.Mvc;

    #line default
    #line hidden
    
    /// <summary>
    /// View bound to CalendarModel. WorkingDays, AllDays and WorkingIntervals are each indexed by
    /// the integer value of DayOfWeek, with Sunday as 0, and the week loop touches indexes 0
    /// through 6. So each of the three must hold seven entries, or the render fails with an index
    /// error.
    /// </summary>
    public class _Page_Views_Calendars__Calendar_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.CalendarModel>
    {
        public _Page_Views_Calendars__Calendar_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running application object typed as global_asax. The direct cast throws
        /// InvalidCastException if the context's application instance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in document order. Markup, server values and script text are
        /// appended to the output as each statement runs, so moving a block of statements moves
        /// that part of the page.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 8 "..\..\Views\Calendars\_Calendar.cshtml"
     
    // Create mode is read from the URL alone. A path such as /Calendars/New gives true and
    // /Calendars/Edit/5 gives false. The default EndsWith comparison is case-sensitive, so
    // /calendars/new gives false. The flag picks the form action, the submit label, the
    // client-side calendarId and whether the holiday buttons may open their dialogs.
    bool isNew = Request.Url.LocalPath.EndsWith("New");
    // Country names for the holiday import select. Load runs here, once per render, while the
    // Select projection is enumerated only when the option loop further down writes the list, in
    // the order Countries yields the entries.
    IEnumerable<string> countries = LocalityHolidays.Load().Countries.Select(c => c.Name);

            
            #line default
            #line hidden
// Tab strip. tab_a holds the calendar form and tab_b the holiday grid. The script listens for the
// shown event of these tab links and builds the grid only when tab_b opens.
WriteLiteral("\r\n\r\n<ul class=\"nav nav-tabs\" role=\"tablist\">\r\n    <li class=\"active\"><a href=\"#tab_a\" r" +
"ole=\"tab\" data-toggle=\"tab\" data-type=\"1\"><i class=\"fa fa-fw fa-clock-o\" aria-h" +
"idden=\"true\"></i> ");

            
            #line 16 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                 Write(LocalResources.Calendars._Calendar.Calendar);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n    <li><a href=\"#tab_b\" role=\"tab\" data-toggle=\"tab\" data-type=\"2\"><i class=" +
"\"fa fa-fw fa-calendar-check-o\" aria-hidden=\"true\"></i> ");

            
            #line 17 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                         Write(LocalResources.Calendars._Calendar.Holidays);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n</ul>\r\n<div class=\"tab-content margin-top-big\">\r\n    <div class=\"tab-pane" +
" active form-border\" id=\"tab_a\">\r\n");

            
            #line 21 "..\..\Views\Calendars\_Calendar.cshtml"
        
        // Opens the main form, which targets New or Edit on the current controller. Its id
        // formCalendar is what the script's submit handler binds to. That handler builds its own
        // JSON request from element ids and table positions and then cancels normal submission, so
        // the field names inside this form are not what reaches the server.
        using (Ajax.BeginForm(isNew ? "New" : "Edit", null, new AjaxOptions { HttpMethod = "Post" }, new { id = "formCalendar", @class = "form-horizontal" }))
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 25 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(Html.LabelFor(m => m.Name, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 27 "..\..\Views\Calendars\_Calendar.cshtml"
               // The id CalendarName is read by the submit script to fill postModel.Name, as are
               // CalendarDescription and CalendarColor further down. Renaming any of these ids
               // leaves the posted field undefined.
               Write(Html.TextBoxFor(m => m.Name, new { @id = "CalendarName", @class = "form-control required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 29 "..\..\Views\Calendars\_Calendar.cshtml"
                   Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 34 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(Html.LabelFor(m => m.Description, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 36 "..\..\Views\Calendars\_Calendar.cshtml"
               Write(Html.TextBoxFor(m => m.Description, new { @id = "CalendarDescription", @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 40 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(Html.LabelFor(m => m.TimeZone, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 42 "..\..\Views\Calendars\_Calendar.cshtml"
               // Time zone picker rendered through the TimeZones display template with select2
               // styling. The submit script expects its value under the element id
               // TimeZone_TimeZoneId and posts it as TimeZone.TimeZoneId.
               Write(Html.DisplayFor(m => m.TimeZone, "TimeZones", new { htmlAttributes = new { @class = "form-control select2-100" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 46 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(Html.LabelFor(m => m.Color, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\'table-color-change\'");

// Color text field, capped at 32 characters. A swatch click writes its data-color into this input
// and raises change, so the picker attached by InitColorPicker in the ready handler can follow the
// new value.
WriteLiteral("><input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'required input-text radius colorSelector-input\'");

WriteLiteral(" id=\"CalendarColor\"");

WriteLiteral(" name=\"CalendarColor\"");

WriteLiteral(" maxlength=\'32\'");

// Writes the value attribute from Model.Color with HTML encoding. When Model.Color is null, the
// attribute is left out and the input starts empty.
WriteAttribute("value", Tuple.Create(" value=\'", 3266), Tuple.Create("\'", 3286)
            
            #line 48 "..\..\Views\Calendars\_Calendar.cshtml"
, Tuple.Create(Tuple.Create("", 3274), Tuple.Create<System.Object, System.Int32>(Model.Color
            
            #line default
            #line hidden
, 3274), false)
);

WriteLiteral(" /><div");

WriteLiteral(" class=\'colorSelector\'");

WriteLiteral("><div></div></div></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

// Preset swatches. Each box keeps its color in data-color and also shows it as its background. The
// click handler climbs to the enclosing form-group to find the colorSelector-input, so the
// swatches must stay inside the same form-group as the input.
WriteLiteral(" data-color=\"#FF9900\"");

WriteLiteral(" style=\"background-color:#FF9900\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FECB6F\"");

WriteLiteral(" style=\"background-color:#FECB6F\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#910A19\"");

WriteLiteral(" style=\"background-color:#910A19\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#55ABE5\"");

WriteLiteral(" style=\"background-color:#55ABE5\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#5FBE7D\"");

WriteLiteral(" style=\"background-color:#5FBE7D\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#E48BB5\"");

WriteLiteral(" style=\"background-color:#E48BB5\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#A895E2\"");

WriteLiteral(" style=\"background-color:#A895E2\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#F07D88\"");

WriteLiteral(" style=\"background-color:#F07D88\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FFF100\"");

WriteLiteral(" style=\"background-color:#FFF100\"");

WriteLiteral("></div>\r\n                        <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#CC0066\"");

WriteLiteral(" style=\"background-color:#CC0066\"");

WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");

WriteLiteral("            <h2>");

            
            #line 78 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(LocalResources.Calendars._Calendar.Week);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                <table");

WriteLiteral(" id=\"calendarWeek\"");

// nowrap with horizontal overflow keeps each weekday row on one line with a scrollbar, because a
// day with many intervals widens the whole table rather than wrapping.
WriteLiteral(" style=\"display: block; overflow-x: auto; white-space: nowrap;\"");

// Header cell order that the script depends on: an empty cell over the day names, then WorkingDay,
// then AllDay, then one From, Till and blank cell per interval group. adaptWeekTableHeader and
// removeWorkingWindowClick add or drop header cells by these positions.
WriteLiteral(">\r\n                    <thead>\r\n                        <tr>\r\n                            <th></th>\r\n                            <th>");

            
            #line 84 "..\..\Views\Calendars\_Calendar.cshtml"
                           Write(LocalResources.Calendars._Calendar.WorkingDay);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                            <th");

WriteLiteral(" style=\"padding-left: 20px; padding-right: 20px;\"");

WriteLiteral(">");

            
            #line 85 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                    Write(LocalResources.Calendars._Calendar.AllDay);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

            
            #line 86 "..\..\Views\Calendars\_Calendar.cshtml"
                              
                                // The number of interval groups in the header is the largest
                                // interval count of any day. For day counts of 2, 0 and 1 it is 2,
                                // which gives six From, Till and blank cells after the first
                                // three. Max throws on an empty WorkingIntervals, so the model
                                // must supply its day lists.
                                int maxIntervalCount = Model.WorkingIntervals.Max(r => r.Count());
                                for (int i = 0; i < maxIntervalCount; i++)
                                {

            
            #line default
            #line hidden
WriteLiteral("                                <th");

WriteLiteral(" style=\"padding-left: 40px;\"");

WriteLiteral(">");

            
            #line 90 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                        // The left padding on From matches the padding the
                                                                        // interval cells and the script-added From headers
                                                                        // use, which keeps each group visually separated.
                                                                        Write(LocalResources.Calendars._Calendar.From);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("                                <th>");

            
            #line 92 "..\..\Views\Calendars\_Calendar.cshtml"
                               Write(LocalResources.Calendars._Calendar.Till);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("                                <th></th>\r\n");

            
            #line 94 "..\..\Views\Calendars\_Calendar.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                        </tr>\r\n                    </thead>\r\n                    <t" +
"body>\r\n\r\n");

            
            #line 99 "..\..\Views\Calendars\_Calendar.cshtml"
                         
                            // Rows start at the culture's first weekday. DayOfWeek numbers Sunday
                            // as 0, so for a Monday-first culture firstDay is 1, day runs from 1
                            // to 7, and day % 7 yields Monday through Saturday and then 0 for
                            // Sunday last. The submit script repeats this arithmetic to map rows
                            // back to day indexes.
                            int firstDay = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                            // One generator per render supplies the numeric ids of the time boxes.
                            // The ids fall between 0 and 999998, because the upper bound of Next
                            // is exclusive.
                            Random rnd = new Random();
                            for (int day = firstDay; day < firstDay + 7; day++)
                            {
                                DayOfWeek dayOfWeek = (DayOfWeek)(day % 7);
        
            
            #line default
            #line hidden
// Row cell order is fixed: day name, working-day checkbox, all-day checkbox, zero or more
// From/Till/remove triples, and then the add button. The header scripts count columns by these
// positions, and the add handler inserts new triples just before the last cell.
WriteLiteral("                                <tr>\r\n                                    <td>\r\n " +
"                                       <strong>");

            
            #line 106 "..\..\Views\Calendars\_Calendar.cshtml"
                                              // The day name is localized by the same culture that
                                              // chose the first weekday, so labels and row order
                                              // agree.
                                              Write(CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(dayOfWeek));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                                    </td>\r\n                                  " +
"  <td");

WriteLiteral(" class=\"center\"");

WriteLiteral(">\r\n");

WriteLiteral("                                        ");

            
            #line 109 "..\..\Views\Calendars\_Calendar.cshtml"
                                   // The index expression gives the checkbox a name beginning with
                                   // WorkingDays, which the script's input[name^="WorkingDays"]
                                   // selector matches. Every row's checkbox shares the id
                                   // CalendarWorkingDays, and the submit script looks it up inside
                                   // its own row only.
                                   Write(Html.CheckBoxFor(m => m.WorkingDays[(int)dayOfWeek], new { @id = "CalendarWorkingDays" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </td>\r\n                                    <td" +
"");

WriteLiteral(" class=\"center\"");

WriteLiteral(">\r\n");

WriteLiteral("                                        ");

            
            #line 112 "..\..\Views\Calendars\_Calendar.cshtml"
                                   // On non-working days the all-day checkbox is hidden with
                                   // visibility rather than removed. The cell keeps its place, so
                                   // column positions stay aligned across rows. The WorkingDays
                                   // change handler toggles the same style at runtime.
                                   Write(Html.CheckBoxFor(m => m.AllDays[(int)dayOfWeek], new { @id = "CalendarAllDays", @style = "visibility: " + (Model.WorkingDays[(int)dayOfWeek] ? "visible" : "hidden") }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </td>\r\n");

            
            #line 114 "..\..\Views\Calendars\_Calendar.cshtml"
                                     
                                        // Writes one From, Till and remove cell triple per stored
                                        // interval. A day with fewer intervals than
                                        // maxIntervalCount gets a shorter row, and its add button
                                        // follows directly after its last triple.
                                        foreach (RequestorWebMVC.Models.CalendarWorkingInterval workingInterval in Model.WorkingIntervals[(int)dayOfWeek])
                                        {
                                            // Attribute set shared by the From and Till boxes of
                                            // this interval. The same dictionary is passed to both
                                            // boxes, and only its id entry is replaced in between.
                                            IDictionary<string, object> htmlAttributes = new Dictionary<string, object>(4);
                                            htmlAttributes.Add("class", "timepicker");
                                            // Visibility mirrors the working-day flag and disabled
                                            // mirrors the all-day flag. These are the same states
                                            // the script's change handlers set later, so the first
                                            // render and later toggles agree.
                                            htmlAttributes.Add("style", "visibility: " + (Model.WorkingDays[(int)dayOfWeek] ? "visible" : "hidden"));
                                            htmlAttributes.Add("id", rnd.Next(0, 999999));
                                            if (Model.AllDays[(int)dayOfWeek])
                                            {
                                                htmlAttributes.Add("disabled", "disabled");
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        <td");

WriteLiteral(" style=\"padding-left: 40px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                                            ");

            
            #line 126 "..\..\Views\Calendars\_Calendar.cshtml"
                                       // The script never reads these boxes by name. On submit it
                                       // walks the row's input.timepicker elements in order and
                                       // pairs even positions as From with the odd positions after
                                       // them as Till, so each From box must come before its Till
                                       // box.
                                       Write(Html.TextBoxFor(m => workingInterval.From, htmlAttributes));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        </td>\r\n");

            
            #line 128 "..\..\Views\Calendars\_Calendar.cshtml"
                                            // Gives the Till box a new id, because the dictionary
                                            // still holds the one used for the From box.
                                            htmlAttributes["id"] = rnd.Next(0, 999999);

            
            #line default
            #line hidden
WriteLiteral("                                        <td>\r\n");

WriteLiteral("                                            ");

            
            #line 130 "..\..\Views\Calendars\_Calendar.cshtml"
                                       Write(Html.TextBoxFor(m => workingInterval.Till, htmlAttributes));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        </td>\r\n");

WriteLiteral("                                        <td>\r\n                                     " +
"       <button");

WriteLiteral(" class=\"btn btn-xs btn-danger removeWorkingWindow\"");

WriteLiteral(" ");

            
            #line 133 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                                    // Writes a bare disabled attribute into the remove
                                                                                                                    // button when the day is all-day. This is the same
                                                                                                                    // disabling the AllDays change handler applies to
                                                                                                                    // buttons in the row.
                                                                                                                    Write(Model.AllDays[(int)dayOfWeek] ? "disabled" : string.Empty);

            
            #line default
            #line hidden
WriteLiteral(" style=\"visibility: ");

            
            #line 133 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                                                                                                                   Write(Model.WorkingDays[(int)dayOfWeek] ? "visible" : "hidden");

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                                                <i");

WriteLiteral(" class=\"fa fa-fw fa-times\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                                            </button>\r\n                          " +
"              </td>\r\n");

            
            #line 136 "..\..\Views\Calendars\_Calendar.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    <td>\r\n                                      " +
"  <button");

// Add button, always the last cell of the row. Its click inserts a new triple immediately before
// its own cell, and adaptWeekTableHeader's stopping rule relies on this cell having no header.
WriteLiteral(" class=\"btn btn-xs btn-success addWorkingWindow\"");

WriteLiteral(" ");

            
            #line 138 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                         Write(Model.AllDays[(int)dayOfWeek] ? "disabled" : string.Empty);

            
            #line default
            #line hidden
WriteLiteral(" style=\"visibility: ");

            
            #line 138 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                                                                                Write(Model.WorkingDays[(int)dayOfWeek] ? "visible" : "hidden");

            
            #line default
            #line hidden
WriteLiteral("\"><i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                                    </td>\r\n                              " +
"  </tr>\r\n");

            
            #line 141 "..\..\Views\Calendars\_Calendar.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n                    </tbody>\r\n                </table>\r\n            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"submit\"");

// Submit label is Create in create mode and Save otherwise, following the same isNew flag as the
// form action.
WriteAttribute("value", Tuple.Create(" value=\"", 9657), Tuple.Create("\"", 9740)
            
            #line 149 "..\..\Views\Calendars\_Calendar.cshtml"
   , Tuple.Create(Tuple.Create("", 9665), Tuple.Create<System.Object, System.Int32>(isNew ? GlobalResources.Global.Create : GlobalResources.Global.Save
            
            #line default
            #line hidden
, 9665), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" />\r\n");

WriteLiteral("                ");

            
            #line 150 "..\..\Views\Calendars\_Calendar.cshtml"
           // Back returns to Index as a plain link, so leaving does not post the form.
           Write(Html.ActionLink(GlobalResources.Global.Back, "Index", null, new { @class = "btn btn-default" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 152 "..\..\Views\Calendars\_Calendar.cshtml"
        }

            
            #line default
            #line hidden
// Holiday tab. The two buttons open the add and import dialogs, and jqGrid fills the empty table
// and pager div once the tab is shown for a saved calendar.
WriteLiteral("    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_b\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" id=\"addCalendarHoliday\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 161 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(LocalResources.Calendars._Calendar.New);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </button>\r\n            <button");

WriteLiteral(" id=\"importCalendarHolidays\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 163 "..\..\Views\Calendars\_Calendar.cshtml"
           Write(LocalResources.Calendars._Calendar.Import);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </button>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <table");

WriteLiteral(" id=\"jqGridHolidays\"");

WriteLiteral("></table>\r\n            <div");

WriteLiteral(" id=\"jqGridHolidaysPager\"");

WriteLiteral("></div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

// Import dialog markup. It stays hidden until openImportDialog turns it into a modal jQuery UI
// dialog, and its title comes from the HolidayImport resource.
WriteLiteral(" id=\"dialog-calendar-holidays-import\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10613), Tuple.Create("\"", 10670)
            
            #line 171 "..\..\Views\Calendars\_Calendar.cshtml"
 , Tuple.Create(Tuple.Create("", 10621), Tuple.Create<System.Object, System.Int32>(LocalResources.Calendars._Calendar.HolidayImport
            
            #line default
            #line hidden
, 10621), false)
);

WriteLiteral(">\r\n");

            
            #line 172 "..\..\Views\Calendars\_Calendar.cshtml"
    
        // Import form. The script intercepts its submit and posts calendarId together with the
        // Locality and Year fields as JSON, then reloads the holiday grid on success.
        using (Ajax.BeginForm("ImportHolidays", null, new AjaxOptions { HttpMethod = "Post" }, new { id = "formCalendarHolidaysImport", @class = "form-horizontal" }))
        {


            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

            
            #line 176 "..\..\Views\Calendars\_Calendar.cshtml"
                                                Write(LocalResources.Calendars._Calendar.Locality);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <select");

// The select's name Locality becomes the key in holidaysImport once getFormData flattens the form.
WriteLiteral(" name=\"Locality\"");

WriteLiteral(" style=\"width: 100%;\"");

WriteLiteral(">\r\n");

            
            #line 178 "..\..\Views\Calendars\_Calendar.cshtml"
                        
                            // Each option uses the country name as both value and label, so the
                            // posted Locality is the display name itself.
                            foreach (string country in countries)
                            {
            
            #line default
            #line hidden
WriteLiteral("                        <option");

WriteAttribute("value", Tuple.Create(" value=\"", 11240), Tuple.Create("\"", 11260)
            
            #line 180 "..\..\Views\Calendars\_Calendar.cshtml"
, Tuple.Create(Tuple.Create("", 11248), Tuple.Create<System.Object, System.Int32>(country
            
            #line default
            #line hidden
, 11248), false)
);

WriteLiteral(">");

            
            #line 180 "..\..\Views\Calendars\_Calendar.cshtml"
                                                         Write(country);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n");

            
            #line 181 "..\..\Views\Calendars\_Calendar.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                </select>\r\n            </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

            
            #line 185 "..\..\Views\Calendars\_Calendar.cshtml"
                                                Write(LocalResources.Calendars._Calendar.Year);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"number\"");

WriteLiteral(" class=\"form-control required\"");

WriteLiteral(" name=\"Year\"");

WriteLiteral(" maxlength=\"4\"");

WriteLiteral(" min=\"2012\"");

WriteLiteral(" max=\"2099\"");

// Year defaults to the next UTC year: in current UTC year Y the field starts at Y+1, inside the
// range the browser enforces through min and max.
WriteAttribute("value", Tuple.Create(" value=\"", 11655), Tuple.Create("\"", 11690)
            
            #line 186 "..\..\Views\Calendars\_Calendar.cshtml"
, Tuple.Create(Tuple.Create("", 11663), Tuple.Create<System.Object, System.Int32>((System.DateTime.UtcNow.Year + 1)
            
            #line default
            #line hidden
, 11663), false)
);

WriteLiteral(" />\r\n                <div");

WriteLiteral(" class=\"valid-error hidden js-yearMustNotBeEmpty\"");

WriteLiteral(" style=\"max-width: 320px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 188 "..\..\Views\Calendars\_Calendar.cshtml"
               Write(LocalResources.Calendars._Calendar.NameIsRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n");

            
            #line 191 "..\..\Views\Calendars\_Calendar.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-calendar-holiday\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11991), Tuple.Create("\"", 12042)
            
            #line 194 "..\..\Views\Calendars\_Calendar.cshtml"
 , Tuple.Create(Tuple.Create("", 11999), Tuple.Create<System.Object, System.Int32>(LocalResources.Calendars._Calendar.Holiday
            
            #line default
            #line hidden
, 11999), false)
);

WriteLiteral(">\r\n");

            
            #line 195 "..\..\Views\Calendars\_Calendar.cshtml"
    
        // Holiday add and edit form. HolidayId stays empty for a new holiday and is filled by the
        // grid's edit link. The dialog labels its confirm button from that field.
        using (Ajax.BeginForm("SaveHoliday", null, new AjaxOptions { HttpMethod = "Post" }, new { id = "formCalendarHoliday", @class = "form-horizontal" }))
        {


            
            #line default
            #line hidden
WriteLiteral("        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"HolidayId\"");

WriteLiteral(" />\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

            
            #line 200 "..\..\Views\Calendars\_Calendar.cshtml"
                                                Write(GlobalResources.Global.Name);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control required\"");

WriteLiteral(" name=\"Name\"");

WriteLiteral(" maxlength=\"256\"");

WriteLiteral(" />\r\n                <div");

// The name's error block carries js-dateMustNotBeEmpty like the date fields. That lets the single
// emptiness check in validateHolidayDialog cover all three required inputs.
WriteLiteral(" class=\"valid-error hidden js-dateMustNotBeEmpty\"");

WriteLiteral(" style=\"max-width: 320px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 202 "..\..\Views\Calendars\_Calendar.cshtml"
               Write(LocalResources.Calendars._Calendar.NameIsRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

            
            #line 206 "..\..\Views\Calendars\_Calendar.cshtml"
                                                Write(LocalResources.Calendars._Calendar.From);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"input-group\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

// The datepicker class gets this input a jQuery UI date picker. The js- class lets the icon's
// openDatePicker call and the validator find it.
WriteLiteral(" class=\"datepicker form-control required js-holidayFromDate\"");

WriteLiteral(" name=\"FromDate\"");

WriteLiteral(" />\r\n                    <span");

WriteLiteral(" class=\"input-group-addon\"");

// The calendar icon calls the page-level openDatePicker with the selector of its own input, so the
// picker can be opened by clicking the icon as well as the box.
WriteLiteral(" onclick=\"openDatePicker(\'.js-holidayFromDate\');\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-calendar\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"valid-error hidden js-dateMustNotBeEmpty\"");

WriteLiteral(" style=\"max-width: 320px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 212 "..\..\Views\Calendars\_Calendar.cshtml"
               Write(LocalResources.Calendars._Calendar.FromDateIsRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

            
            #line 216 "..\..\Views\Calendars\_Calendar.cshtml"
                                                Write(LocalResources.Calendars._Calendar.Till);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"input-group\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"datepicker form-control required js-holidayUntilDate\"");

WriteLiteral(" name=\"UntilDate\"");

WriteLiteral(" />\r\n                    <span");

WriteLiteral(" class=\"input-group-addon\"");

WriteLiteral(" onclick=\"openDatePicker(\'.js-holidayUntilDate\');\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-calendar\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"valid-error hidden js-dateMustNotBeEmpty\"");

WriteLiteral(" style=\"max-width: 320px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 222 "..\..\Views\Calendars\_Calendar.cshtml"
               Write(LocalResources.Calendars._Calendar.TillDateIsRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

// Shown by the validator when the until day falls before the from day. Equal days pass.
WriteLiteral(" class=\"valid-error hidden js-dateMustBeGreater\"");

WriteLiteral(" style=\"max-width: 320px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 224 "..\..\Views\Calendars\_Calendar.cshtml"
               Write(LocalResources.Calendars._Calendar.TillDateMustBeGreaterOrEqualToFromDate);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n");

            
            #line 227 "..\..\Views\Calendars\_Calendar.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n<div");

// Delete confirmation dialog. It stays hidden until a grid delete link opens it with Yes and No
// buttons.
WriteLiteral(" id=\"dialogConfirmHolidayDeletion\"");

WriteAttribute("title", Tuple.Create(" title=\"", 14545), Tuple.Create("\"", 14583)
            
            #line 230 "..\..\Views\Calendars\_Calendar.cshtml"
, Tuple.Create(Tuple.Create("", 14553), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            
            #line default
            #line hidden
, 14553), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 231 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                                Write(LocalResources.Calendars._Calendar.ThisHolidayWillBeDeleted);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");

// Anti-forgery token placed inside the delete dialog. The delete request finds it by input name
// within this dialog and posts its value along with the request.
Write(Html.AntiForgeryToken());

WriteLiteral("\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n");

            
            #line 234 "..\..\Views\Calendars\_Calendar.cshtml"
                         // The server branch writes one of two calendarId declarations: null in
                         // create mode, or the number after the last slash of the path, so
                         // /Calendars/Edit/7 gives 7. A path without a numeric tail yields NaN,
                         // which, like null, tests falsy in the script's calendarId checks.
                         if (isNew) {

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("var calendarId = null;\r\n");

            
            #line 236 "..\..\Views\Calendars\_Calendar.cshtml"
        } else {

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("var calendarId = parseInt(window.location.pathname.substr(window.location.pathnam" +
"e.lastIndexOf(\'/\') + 1));\r\n");

            
            #line 238 "..\..\Views\Calendars\_Calendar.cshtml"
        }

            
            #line default
            #line hidden
// Swatch clicks copy data-color into the form-group's color input and trigger change. AllDays
// toggles disable or re-enable every time box and button in its row. WorkingDays toggles show or
// hide the row's all-day box, time boxes and buttons. The add handler inserts a From, Till and
// remove cell before its own cell, grows the header, rebinds remove handlers with off before on so
// that none fires twice, and defers timepicker setup until the new inputs are in the page.
WriteLiteral("\r\n        $(\".color-small-box\").click(function () {\r\n            let $colorSelecto" +
"r = $(this).closest(\".form-group\").find(\".colorSelector-input\");\r\n            $c" +
"olorSelector.val($(this).data(\"color\"));\r\n            $colorSelector.trigger(\"" +
"change\");\r\n        });\r\n\r\n        $(\".colorSelector-input\").each(function () {\r" +
"\n            InitColorPicker($(this));\r\n        });\r\n\r\n        $(\'input[name^=\"Al" +
"lDays\"]\').change(function () {\r\n            let checked = $(this).is(\':checked\');" +
"\r\n            if (checked)\r\n                $(this).closest(\"tr\").find(\"input.t" +
"imepicker, button\").attr(\"disabled\", \"disabled\");\r\n            else\r\n          " +
"      $(this).closest(\"tr\").find(\"input.timepicker, button\").removeAttr(\"disabled" +
"\");\r\n        });\r\n\r\n        $(\'input[name^=\"WorkingDays\"]\').change(function () {" +
"\r\n            let checked = $(this).is(\':checked\');\r\n            if (checked)\r\n " +
"               $(this).closest(\"tr\").find(\'input[name^=\"AllDays\"], input.timepicke" +
"r, button\').css(\"visibility\", \"visible\");\r\n            else\r\n                $(th" +
"is).closest(\"tr\").find(\'input[name^=\"AllDays\"], input.timepicker, button\').css(" +
"\"visibility\", \"hidden\");\r\n        });\r\n\r\n        $(\'.timepicker\').timepicker();" +
"\r\n\r\n        $(\".addWorkingWindow\").click(function (e) {\r\n            e.preventDefa" +
"ult();\r\n\r\n            $(this).closest(\"td\").before([$(\"<td></td>\", {\r\n        " +
"        html: $(\"<input/>\", {\r\n                    \'class\': \"timepicker valid\",\r" +
"\n                    type: \"text\",\r\n                    \"aria-invalid\": false\r" +
"\n                }),\r\n                css: { \"padding-left\": \"40px\" }\r\n            })" +
", $(\"<td></td>\", {\r\n                html: $(\"<input/>\", {\r\n                    \'c" +
"lass\': \"timepicker valid\",\r\n                    type: \"text\",\r\n               " +
" })\r\n            }), $(\"<td></td>\", {\r\n                html: $(\"<button></button>" +
"\", {\r\n                    \"class\": \"btn btn-xs btn-danger removeWorkingWindow\",\r" +
"\n                    html: $(\"<i></i>\", {\r\n                        \"aria-hidden\":" +
" true,\r\n                        \"class\": \"fa fa-fw fa-times\"\r\n                    " +
"})\r\n                })\r\n            })]);\r\n\r\n            adaptWeekTableHeader();" +
"\r\n\r\n            $(\'.removeWorkingWindow\').off(\'click\').on(\'click\', removeWorkingWind" +
"owClick);\r\n            setTimeout(function () {\r\n                $(\'.timepicker\').ti" +
"mepicker();\r\n            }, 0);\r\n\r\n        });\r\n\r\n        $(\'.removeWorkingWindow\'" +
").off(\'click\').on(\'click\', removeWorkingWindowClick);\r\n\r\n        function removeWorkin" +
"gWindowClick(e) {\r\n            let $table = $(this).closest(\"table\");\r\n            l" +
"et $tbody = $(this).closest(\"tbody\");\r\n            let $closestTd = $(this).closes" +
"t(\"td\");\r\n            let $previous = $closestTd.prev(\"td\");\r\n            let $p" +
"reprevious = $previous.prev(\"td\");\r\n            $([$closestTd[0], $previous[0], $p" +
"reprevious[0]]).remove();\r\n\r\n            let i = $table.find(\"thead tr > th\").leng" +
"th + 1;\r\n            while (true) {\r\n                if ($tbody.find(\"tr > td:nth-ch" +
"ild(\" + i + \")\").length === 0) {\r\n                    $table.find(\"thead tr > th:n" +
"th-child(\" + (i - 1) + \")\").remove();\r\n                }\r\n                else\r\n      " +
"              break;\r\n\r\n                i--;\r\n            }\r\n        }\r\n\r\n        fun" +
"ction adaptWeekTableHeader() {\r\n            let $calendarWeek = $(\"#calendarWeek" +
"\");\r\n            let i = 3;\r\n\r\n            while (true) {\r\n                if ($ca" +
"lendarWeek.find(\"tbody\").find(\"tr > td:nth-child(\" + i + \")\").length > 0 && $cal" +
"endarWeek.find(\"tbody\").find(\"tr > td:nth-child(\" + (i + 1) + \")\").length > 0) {\r\n" +
"                    if ($calendarWeek.find(\"thead tr > th:nth-child(\" + i + \")" +
"\").length === 0) {\r\n                        $calendarWeek.find(\"thead tr\").appe" +
"nd([$(\"<th></th>\", {\r\n                            text: i % 3 === 0 ? \"\" : i % 3 " +
"=== 1 ? \"");

            
            #line 293 "..\..\Views\Calendars\_Calendar.cshtml"
   // Headers for added columns follow position mod 3: column 4 gives From with left padding, 5
   // gives Till, 6 gives a blank cell, and the pattern repeats. A header cell is added only while
   // some row has cells at both i and i+1, so the add-button column never gets one. A row with two
   // intervals has ten cells, and its header stops at nine.
   Write(LocalResources.Calendars._Calendar.From);

            
            #line default
            #line hidden
WriteLiteral("\" : \"");

            
            #line 293 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                         // removeWorkingWindowClick trims the header from the
                                                                                         // right. Take nine header cells and a longest row
                                                                                         // that now has seven cells. i starts at 10 and
                                                                                         // header cells 9, 8 and 7 are removed while no row
                                                                                         // reaches columns 10, 9 and 8. The loop stops at i =
                                                                                         // 7, the add-button column, which leaves six cells
                                                                                         // for one interval group.
                                                                                         Write(LocalResources.Calendars._Calendar.Till);

            
            #line default
            #line hidden
// Submit builds postModel with seven null slots per array, indexed by DayOfWeek number rather than
// by row. Each row's time boxes are paired in order, and a Till with no pending From throws
// Working interval mismatch. Days with no pairs keep null instead of an empty list, and empty
// boxes still form a pair that is sent as empty strings.
WriteLiteral("\",\r\n                            css: { \"padding-left\": i % 3 === 1 ? \"40px\" : nu" +
"ll}\r\n                        })]);\r\n                    }\r\n                }\r\n   " +
"             else\r\n                    break;\r\n\r\n                i++;\r\n            " +
"}\r\n        }\r\n\r\n        $(\"#formCalendar\").submit(function (e) {\r\n            le" +
"t postModel = {\r\n                Name: $(\"#CalendarName\").val(),\r\n                De" +
"scription: $(\"#CalendarDescription\").val(),\r\n                Color: $(\"#CalendarCo" +
"lor\").val(),\r\n                \"TimeZone.TimeZoneId\": $(\"#TimeZone_TimeZoneId\").val()," +
"\r\n                WorkingDays: new Array(7).fill(null, 0, 7),\r\n                All" +
"Days: new Array(7).fill(null, 0, 7),\r\n                WorkingIntervals: new Array(7" +
").fill(null, 0, 7)\r\n            };\r\n\r\n            let $calendarWeek = $(\"table#calen" +
"darWeek\");\r\n            var firstDayOfWeek = ");

            
            #line 314 "..\..\Views\Calendars\_Calendar.cshtml"
        // Writes the culture's first weekday number into the script, so the row-to-day mapping
        // matches the server loop. With 1, row 1 is Monday and row 7 gives day 7 % 7 = 0, Sunday.
        Write((int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);

            
            #line default
            #line hidden
// The body is {model} in create mode and {id, model} in edit mode. On success only a newly created
// calendar redirects to the list, because the page holds no id to keep editing it. Returning false
// cancels the browser's own submission and stops bubbling, so the data goes out only as this JSON
// request. The datepicker z-index is raised on a zero-delay timer, so it lands after the widget
// sets its own.
WriteLiteral(";\r\n            for (let day = firstDayOfWeek; day < firstDayOfWeek + 7; day++) {\r\n     " +
"           let dayOfWeek = day % 7;\r\n                let $row = $calendarWeek.find(" +
"\"tbody > tr:nth-child(\" + (day - firstDayOfWeek + 1) + \")\");\r\n                post" +
"Model.WorkingDays[dayOfWeek] = $row.find(\"#CalendarWorkingDays\").is(\':checked\');\r\n " +
"               postModel.AllDays[dayOfWeek] = $row.find(\"#CalendarAllDays\").is(\':ch" +
"ecked\');\r\n\r\n                let from = null, till = null;\r\n                $row.find" +
"(\"input.timepicker\").each(function (index) {\r\n                    if (index % 2 === 0" +
" && !from) {\r\n                        from = $(this).val();\r\n                    }\r\n" +
"                    else if (index % 2 === 1 && !till) {\r\n                        t" +
"ill = $(this).val();\r\n                        if (from !== null && till !== null) {" +
"\r\n                            if (postModel.WorkingIntervals[dayOfWeek] === null)\r\n   " +
"                             postModel.WorkingIntervals[dayOfWeek] = [];\r\n           " +
"                 postModel.WorkingIntervals[dayOfWeek].push({ From: from, Till: till " +
"});\r\n                            from = till = null;\r\n                        }\r\n    " +
"                    else\r\n                            throw \"Working interval mismatc" +
"h.\";\r\n                    }\r\n\r\n                });\r\n            }\r\n\r\n            var for" +
"m = $(this);\r\n            $.ajax({\r\n                url: form.attr(\"action\"),\r\n  " +
"              type: \"POST\",\r\n                data: JSON.stringify(!calendarId ? {\r\n     " +
"               model: postModel\r\n                } : {\r\n                    id: c" +
"alendarId,\r\n                    model: postModel\r\n                }),\r\n             " +
"   dataType: \"json\",\r\n                contentType: \"application/json; charset=utf-8\"" +
",\r\n                error: function (error) { alert(error.responseText); },\r\n       " +
"         success: function (data) {\r\n                    if (data.success) {\r\n    " +
"                    HideError();\r\n                        ShowSuccess(data.message)" +
";\r\n                        if (!calendarId) {\r\n                            window.l" +
"ocation.replace(RQ_URL + \"/Calendars\");\r\n                        }\r\n               " +
"     }\r\n                    else\r\n                        ShowError(data.message" +
");\r\n                }\r\n            });\r\n\r\n            return false;\r\n        });" +
"\r\n\r\n        $(\".datepicker\").datepicker({\r\n            beforeShow: function () {\r" +
"\n                setTimeout(function () {\r\n                    $(\'.ui-datepicker\'" +
").css(\'z-index\', 99999999999999);\r\n                }, 0);\r\n            }\r\n        })" +
";\r\n\r\n         $(\"#importCalendarHolidays\").click(function (e) {\r\n            e.p" +
"reventDefault();\r\n\r\n");

            
            #line 370 "..\..\Views\Calendars\_Calendar.cshtml"
            // In create mode the import click only shows SaveCalendarFirst, because imported
            // holidays attach to a calendarId that does not exist yet. In edit mode it opens the
            // import dialog.
            if (isNew) {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("ShowError(\"");

            
            #line 372 "..\..\Views\Calendars\_Calendar.cshtml"
                     Write(LocalResources.Calendars._Calendar.SaveCalendarFirst);

            
            #line default
            #line hidden
WriteLiteral("\");\r\n");

            
            #line 373 "..\..\Views\Calendars\_Calendar.cshtml"
            } else {
                

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("openImportDialog();\r\n");

            
            #line 375 "..\..\Views\Calendars\_Calendar.cshtml"
            }

            
            #line default
            #line hidden
// openImportDialog turns the Locality select into a select2 box and shows a modal. Insert submits
// the import form, whose handler posts through AJAX, and then closes the dialog without waiting
// for the reply, so errors surface through ShowError or an alert.
WriteLiteral("         });\r\n\r\n        function openImportDialog() {\r\n            $(\'#formCal" +
"endarHolidaysImport select[name=\"Locality\"]\').select2();\r\n            $(\"#dialog" +
"-calendar-holidays-import\").dialog({\r\n                autoOpen: true,\r\n            " +
"    resizable: false,\r\n                width: \"640\",\r\n                height: \"auto" +
"\",\r\n                modal: true,\r\n                buttons: [{\r\n                    " +
"text: \"");

            
            #line 387 "..\..\Views\Calendars\_Calendar.cshtml"
                       Write(LocalResources.Calendars._Calendar.Insert);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                    click: function () {\r\n                        $(\"" +
"#formCalendarHolidaysImport\").submit();\r\n                        $(this).dialog" +
"(\"close\");\r\n                    }\r\n                },\r\n                {\r\n  " +
"                  text: Localization_Close,\r\n                    click: function " +
"() {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n   " +
"             }],\r\n                close: function (e) {\r\n\r\n                }\r\n   " +
"         });\r\n        }\r\n\r\n        $(\"#addCalendarHoliday\").click(function (e) {\r" +
"\n            e.preventDefault();\r\n\r\n");

            
            #line 409 "..\..\Views\Calendars\_Calendar.cshtml"
            // Same gate as for import: a calendar that has not been saved cannot take holidays, so
            // the add dialog opens only in edit mode.
            if (isNew) {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("ShowError(\"");

            
            #line 411 "..\..\Views\Calendars\_Calendar.cshtml"
                     Write(LocalResources.Calendars._Calendar.SaveCalendarFirst);

            
            #line default
            #line hidden
WriteLiteral("\");\r\n");

            
            #line 412 "..\..\Views\Calendars\_Calendar.cshtml"
            } else {
                

            
            #line default
            #line hidden
WriteLiteral("                ");

// openHolidayDialog labels its confirm button Change when HolidayId has a value and Add otherwise,
// and it submits only if validateHolidayDialog passes. On close it clears every input in the form,
// HolidayId included, so the next open starts as an add unless the edit link fills the fields
// again.
WriteLiteral("openHolidayDialog();\r\n");

            
            #line 414 "..\..\Views\Calendars\_Calendar.cshtml"
            }

            
            #line default
            #line hidden
// The validator first hides all errors, then shows the empty-field message for each blank required
// input. It compares only year, month and day of both dates parsed in the locale's L format, so
// the 5th to the 4th fails and equal days pass. valid &= turns the flag into 0 or 1, which still
// tests falsy or truthy. getFormData flattens serializeArray into a name-to-value object, and a
// repeated name keeps its last value.
WriteLiteral("        });\r\n\r\n        function openHolidayDialog() {\r\n            $(\"#dialog-c" +
"alendar-holiday\").dialog({\r\n                autoOpen: true,\r\n                resi" +
"zable: false,\r\n                width: \"640\",\r\n                height: \"auto\",\r\n  " +
"              modal: true,\r\n                buttons: [{\r\n                    te" +
"xt: $(\'#formCalendarHoliday input[name=\"HolidayId\"]\').val() ? Localization_Change" +
" : Localization_Add,\r\n                    click: function () {\r\n                  " +
"      if (validateHolidayDialog()) {\r\n                            $(\"#formCale" +
"ndarHoliday\").submit();\r\n                            $(this).dialog(\"close\");\r\n" +
"                        }\r\n                    }\r\n                },\r\n           " +
"     {\r\n                    text: Localization_Close,\r\n                    click" +
": function () {\r\n                        $(this).dialog(\"close\");\r\n                " +
"    }\r\n                }],\r\n                close: function (e) {\r\n                 " +
"   $(\"#formCalendarHoliday input\").val(\"\");\r\n                }\r\n            });\r\n  " +
"      }\r\n\r\n        function validateHolidayDialog() {\r\n            $(\"#for" +
"mCalendarHoliday .valid-error\").hide();\r\n            function validateFormGroupIsE" +
"mpty($input) {\r\n                if ($input.hasClass(\'required\') && $input.val() ==" +
"= \"\") {\r\n                    $input.closest(\".form-group\").find(\".valid-error.j" +
"s-dateMustNotBeEmpty\").show();\r\n                    return false;\r\n               " +
" }\r\n\r\n                return true;\r\n            }\r\n\r\n            let valid = valida" +
"teFormGroupIsEmpty($(\'#formCalendarHoliday [name=\"FromDate\"]\'));\r\n            val" +
"id &= validateFormGroupIsEmpty($(\'#formCalendarHoliday [name=\"UntilDate\"]\'));\r\n   " +
"         valid &= validateFormGroupIsEmpty($(\'#formCalendarHoliday [name=\"Name\"]\'))" +
";\r\n\r\n            var $fromDate = $(\'#formCalendarHoliday [name=\"FromDate\"]\');\r\n   " +
"         var $untilDate = $(\'#formCalendarHoliday [name=\"UntilDate\"]\');\r\n\r\n        " +
"    var fromDate = moment($fromDate.val(), \"L\");\r\n            var untilDate = mome" +
"nt($untilDate.val(), \"L\");\r\n\r\n            if ($fromDate.val().trim() != \'\' && $unt" +
"ilDate.val().trim() != \'\' && fromDate.isValid() && untilDate.isValid()) {\r\n        " +
"        var from = moment({ year: fromDate.year(), month: fromDate.month(), day: f" +
"romDate.date() });\r\n                var until = moment({ year: untilDate.year(), m" +
"onth: untilDate.month(), day: untilDate.date() });\r\n                if (from > unti" +
"l) {\r\n                    $untilDate.closest(\".form-group\").find(\".valid-error.j" +
"s-dateMustBeGreater\").show();\r\n                    valid = false;\r\n               " +
" }\r\n            }\r\n\r\n            return valid;\r\n        }\r\n\r\n        function getFor" +
"mData($form) {\r\n            var unindexed_array = $form.serializeArray();\r\n       " +
"     var indexed_array = {};\r\n\r\n            $.map(unindexed_array, function (n, i)" +
" {\r\n                indexed_array[n[\'name\']] = n[\'value\'];\r\n            });\r\n\r\n   " +
"         return indexed_array;\r\n        }\r\n\r\n        $(\'#formCalendarHoliday\').su" +
"bmit(function (e) {\r\n            var form = $(this);\r\n            $.ajax({\r\n       " +
"         url: form.attr(\'action\'),\r\n                type: \"POST\",\r\n                d" +
"ata: JSON.stringify({\r\n                    calendarId: calendarId,\r\n              " +
"      holiday: getFormData(form)\r\n                }),\r\n                dataType: \"js" +
"on\",\r\n                contentType: \"application/json; charset=utf-8\",\r\n           " +
"     error: function (error) { alert(error.responseText); },\r\n                suc" +
"cess: function (data) {\r\n                    if (data.success) {\r\n                 " +
"       HideError();\r\n                        ShowSuccess(data.message);\r\n            " +
"            $(\'#jqGridHolidays\').trigger(\'reloadGrid\');\r\n                    }\r\n     " +
"               else\r\n                        ShowError(data.message);\r\n               " +
" }\r\n            });\r\n            return false;\r\n        });\r\n\r\n        $(\'#formCal" +
"endarHolidaysImport\').submit(function (e) {\r\n            var form = $(this);\r\n    " +
"        $.ajax({\r\n                url: form.attr(\'action\'),\r\n                type: " +
"\"POST\",\r\n                data: JSON.stringify({\r\n                    calendarId: " +
"calendarId,\r\n                    holidaysImport: getFormData(form)\r\n                }" +
"),\r\n                dataType: \"json\",\r\n                contentType: \"application/jso" +
"n; charset=utf-8\",\r\n                error: function (error) { alert(error.responseTe" +
"xt); },\r\n                success: function (data) {\r\n                    if (data.su" +
"ccess) {\r\n                        HideError();\r\n                        ShowSuccess(d" +
"ata.message);\r\n                        $(\'#jqGridHolidays\').trigger(\'reloadGrid\');\r\n  " +
"                  }\r\n                    else\r\n                        ShowError(d" +
"ata.message);\r\n                }\r\n            });\r\n            return false;\r\n       " +
" });\r\n\r\n        var selectBool = \":");

            
            #line 545 "..\..\Views\Calendars\_Calendar.cshtml"
                     // selectBool is jqGrid's select option list of value:label pairs joined by
                     // semicolons. The first pair has an empty value under the All label, followed
                     // by true and false under the yes and no labels.
                     Write(GlobalResources.Global.All);

            
            #line default
            #line hidden
WriteLiteral(";true:");

            
            #line 545 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                  Write(GlobalResources.Global.yes);

            
            #line default
            #line hidden
WriteLiteral(";false:");

            
            #line 545 "..\..\Views\Calendars\_Calendar.cshtml"
                                                                                                 Write(GlobalResources.Global.no);

            
            #line default
            #line hidden
// The grid is set up only when tab_b is shown and calendarId is truthy, so in create mode the
// holiday tab stays an empty table.
WriteLiteral("\";\r\n        $(\'a[data-toggle=\"tab\"]\').on(\'shown.bs.tab\', function (e) {\r\n        " +
"    var target = $(e.target).attr(\"href\") // activated tab\r\n            if (target" +
" == \"#tab_b\" && calendarId) {\r\n                $(\"#jqGridHolidays\").jqGrid({\r\n       " +
"             url: \'");

            
            #line 548 "..\..\Views\Calendars\_Calendar.cshtml"
                      // Grid data comes from the HolidaysGridData action by POST with calendarId
                      // in postData, so each page, sort or filter request carries the calendar.
                      Write(Url.Action("HolidaysGridData"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    postData: { calendarId: calendarId },\r\n                 " +
"   mtype: \"POST\",\r\n                    styleUI: \'Bootstrap\',\r\n                    da" +
"tatype: \"json\",\r\n                    colModel: [\r\n                        { label:" +
" \"\", name: \'Id\', hidden: true },\r\n                        { label: \"");

            
            #line 555 "..\..\Views\Calendars\_Calendar.cshtml"
                            Write(GlobalResources.Global.Name);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'Name\', search: true, formatter: formatName },\r\n                        { l" +
"abel: \"");

            
            #line 556 "..\..\Views\Calendars\_Calendar.cshtml"
                            Write(LocalResources.Calendars._Calendar.From);

            
            #line default
            #line hidden
// Date columns go through formatHolidayDate, which reads the value as UTC, converts it to the
// browser's local time and shows the locale's short date format.
WriteLiteral("\", name: \'FromDate\', width: 50, formatter: formatHolidayDate, search: false },\r" +
"\n                        { label: \"");

            
            #line 557 "..\..\Views\Calendars\_Calendar.cshtml"
                            Write(LocalResources.Calendars._Calendar.Till);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'UntilDate\', width: 50, formatter: formatHolidayDate, search: false" +
" },\r\n                        { label: \"");

            
            #line 558 "..\..\Views\Calendars\_Calendar.cshtml"
                            Write(LocalResources.Calendars._Calendar.Expired);

            
            #line default
            #line hidden
// Expired is filtered through the selectBool list with equality only. formatExpired shows a check
// icon for a truthy value and an empty icon otherwise.
WriteLiteral("\", name: \'Expired\', width: 100, fixed: true, align: \"center\", formatter: formatEx" +
"pired, sortable: false, search: true, stype: \'select\', searchoptions: { sopt: [\'eq" +
"\'], value: selectBool } },\r\n                        { label: \"");

            
            #line 559 "..\..\Views\Calendars\_Calendar.cshtml"
                            Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// gridComplete rebinds the link handlers after every load, because each reload replaces the rows
// and their links. Edit copies the row into the holiday form: Name is read with text() because
// formatName stored it as an anchor, and the dates are the formatted display text. Clone sends a
// GET to the link's CopyHoliday URL and reloads the grid on success. Rows come 100 to a page, with
// 200 and 500 offered.
WriteLiteral("\", name: \"actions\", width: 80, fixed: true, formatter: formatActions, search: fals" +
"e, sortable: false, title: false },\r\n                    ],\r\n                    s" +
"hrinkToFit: true,\r\n                    sortname: \'FromDate\',\r\n                    " +
"autowidth: true,\r\n                    height: \'auto\',\r\n                    rowNum:" +
" 100,\r\n                    scrollOffset: 0,\r\n                    rowList: [100, 200" +
", 500],\r\n                    viewrecords: true,\r\n                    pager: \"#jqGri" +
"dHolidaysPager\",\r\n                    //loadonce: true,\r\n                    gridCom" +
"plete: function (e) {\r\n                        $(\'#jqGridHolidays a[name=\"editHolid" +
"ay\"]\').click(function (e) {\r\n                            e.preventDefault();\r\n      " +
"                      let rowId = parseInt($(this).attr(\"rowId\"));\r\n                 " +
"           let rowData = $(\"#jqGridHolidays\").getRowData(rowId);\r\n\r\n                " +
"            $(\'#formCalendarHoliday input[name=\"HolidayId\"]\').val(rowData.Id);\r\n     " +
"                       $(\'#formCalendarHoliday input[name=\"Name\"]\').val($(rowData.Nam" +
"e).text());\r\n                            $(\'#formCalendarHoliday input[name=\"FromDate\"]" +
"\').val(rowData.FromDate);\r\n                            $(\'#formCalendarHoliday input[" +
"name=\"UntilDate\"]\').val(rowData.UntilDate);\r\n\r\n                            openHoliday" +
"Dialog();\r\n                        });\r\n\r\n                        $(\'#jqGridHolidays a[" +
"name=\"cloneHoliday\"]\').click(function (e) {\r\n                            e.preventDef" +
"ault();\r\n                            var targetUrl = $(this).attr(\"href\");\r\n           " +
"                 $.ajax({\r\n                                url: targetUrl,\r\n                " +
"                type: \"GET\",\r\n                                dataType: \"json\",\r\n    " +
"                            contentType: \"application/json; charset=utf-8\",\r\n       " +
"                         error: function (error) { alert(error.responseText); },\r\n " +
"                               success: function (data) {\r\n                         " +
"           if (data.success) {\r\n                                        HideError();" +
"\r\n                                        ShowSuccess(data.message);\r\n               " +
"                         $(\'#jqGridHolidays\').trigger(\'reloadGrid\');\r\n               " +
"                     }\r\n                                    else\r\n                 " +
"                       ShowError(data.message);\r\n                                }\r\n" +
"                            });\r\n                        });\r\n\r\n                        $(" +
"\'#jqGridHolidays a[name=\"deleteHoliday\"]\').click(function (e) {\r\n                   " +
"         e.preventDefault();\r\n                            var targetUrl = $(this).att" +
"r(\"href\");\r\n                            $(\"#dialogConfirmHolidayDeletion\").dialog({\r\n" +
"                                buttons: {\r\n                                    \"");

            
            #line 610 "..\..\Views\Calendars\_Calendar.cshtml"
                               // The Yes and No resource texts are used as the keys of the buttons
                               // object, so each key's text becomes the button's label.
                               Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// Deletion posts to the link's DeleteHoliday URL with the dialog's anti-forgery token as form
// data, not JSON. The dialog closes and the grid reloads only on success, so on failure the dialog
// stays open next to the error.
WriteLiteral("\": function () {\r\n                                        $.ajax({\r\n           " +
"                                 url: targetUrl,\r\n                                   " +
"         type: \"POST\",\r\n                                            dataType: \"json" +
"\",\r\n                                            data: { __RequestVerificationToken: $(\"#dialogConfirmHolidayDeletion input[name=__RequestVerificationToken]\").val() }" +
",\r\n                                            error: function (error) { ale" +
"rt(error.responseText); },\r\n                                            success: func" +
"tion (data) {\r\n                                                if (data.success) {" +
"\r\n                                                    HideError();\r\n                  " +
"                                  ShowSuccess(data.message);\r\n                      " +
"                              $(\"#dialogConfirmHolidayDeletion\").dialog(\"close\");\r\n " +
"                                                   $(\'#jqGridHolidays\').trigger(\'relo" +
"adGrid\');\r\n                                                }\r\n                      " +
"                          else\r\n                                                    ShowE" +
"rror(data.message);\r\n                                            }\r\n                  " +
"                      });\r\n                                    },\r\n                 " +
"                   \"");

            
            #line 633 "..\..\Views\Calendars\_Calendar.cshtml"
                               Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// The filter toolbar searches when Enter is pressed, with contains as the default operator for
// text columns. formatName renders the name as an editHoliday link carrying rowId, which the edit
// handler reads back with getRowData.
WriteLiteral("\": function () {\r\n                                        $(this).dialog(\"close\");" +
"\r\n                                    }\r\n                                }\r\n      " +
"                      });\r\n                        });\r\n                    }\r\n   " +
"             });\r\n\r\n                $(\"#jqGridHolidays\").filterToolbar({\r\n           " +
"         autoSearch: true,\r\n                    stringResult: true, //musi byt bud toto" +
", nebo searchOperators, jinak se neposle vlastnost filters\r\n                    s" +
"earchOnEnter: true,\r\n                    defaultSearch: \"cn\",\r\n                });\r" +
"\n            }\r\n        });\r\n\r\n        function formatName(cellValue, options, row" +
"Object) {\r\n            return $(\"<a></a>\", {\r\n                name: \"editHoliday\",\r" +
"\n                rowId: options.rowId,\r\n                href: \"#\",\r\n                " +
"text: cellValue\r\n            }).get(0).outerHTML;\r\n        }\r\n\r\n        function forma" +
"tActions(cellValue, options, rowObject) {\r\n            let $clone = $(\"<a></a>\", {" +
"\r\n                name: \"cloneHoliday\",\r\n                href: RQ_URL + \"/Calendars/" +
"CopyHoliday/\" + rowObject.Id,\r\n                \"class\": \"jqgrid-bootstrap-table-clon" +
"e\",\r\n                \"data-toggle\": \"tooltip\",\r\n                css: { color: \"#fca" +
"241\" },\r\n                title: \"");

            
            #line 672 "..\..\Views\Calendars\_Calendar.cshtml"
                   Write(GlobalResources.Global.Clone);

            
            #line default
            #line hidden
// The edit link reuses the name editHoliday and the rowId attribute of the name link, so both
// links reach the same edit handler bound in gridComplete. Clone and delete instead carry
// RQ_URL-based URLs ending in the row Id.
WriteLiteral("\",\r\n                html: $(\"<i></i>\", {\r\n                    \"class\": \"" +
"fa fa-clone fa-lg\"\r\n                })\r\n            });\r\n\r\n            let $edit = $" +
"(\"<a></a>\", {\r\n                name: \"editHoliday\",\r\n                rowId: options" +
".rowId,\r\n                href: \"#\",\r\n                \"class\": \"jqgrid-bootstrap-t" +
"able-edit\",\r\n                \"data-toggle\": \"tooltip\",\r\n                title: \"");

            
            #line 685 "..\..\Views\Calendars\_Calendar.cshtml"
                 Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
// The delete link's href is not followed. Its click handler reads the href as the target of the
// confirmed POST.
WriteLiteral("\",\r\n                html: $(\"<i></i>\", {\r\n                    \"class\": \"" +
"fa fa-pencil-square-o fa-lg\"\r\n                })\r\n            });\r\n\r\n            let " +
"$delete = $(\"<a></a>\", {\r\n                name: \"deleteHoliday\",\r\n                hr" +
"ef: RQ_URL + \"/Calendars/DeleteHoliday/\" + rowObject.Id,\r\n                \"class" +
"\": \"jqgrid-bootstrap-table-delete\",\r\n                \"data-toggle\": \"tooltip\",\r\n  " +
"              title: \"");

            
            #line 697 "..\..\Views\Calendars\_Calendar.cshtml"
                   Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
// formatActions joins the clone, edit and delete anchors with non-breaking spaces. All formatters
// are function declarations inside the ready callback, so they are hoisted and already defined
// when the colModel above refers to them.
WriteLiteral("\",\r\n                html: $(\"<i></i>\", {\r\n                    \"class\": " +
"\"fa fa-trash-o fa-lg\"\r\n                })\r\n            });\r\n\r\n            return $c" +
"lone.get(0).outerHTML + \"&nbsp;\" + $edit.get(0).outerHTML + \"&nbsp;\" + $delete.ge" +
"t(0).outerHTML;\r\n        }\r\n\r\n        function formatHolidayDate(cellValue, option" +
"s, rowObject) {\r\n            return moment.utc(cellValue).local().format(\"l\");\r\n  " +
"      }\r\n\r\n        function formatExpired(cellValue, options, rowObject) {\r\n     " +
"       return $(\'<i></i>\', {\r\n                \"class\": \"fa fa-lg \" + (cellValue ?" +
" \'fa-check\' : \'\'),\r\n                \"aria-hidden\": true\r\n            }).get(0).out" +
"erHTML;\r\n        }\r\n\r\n\r\n    }); // document ready\r\n</script>");

        }
    }
}
#pragma warning restore 1591
