/*
 * Renders the monthly part of a ticket schedule form from a TicketSchedulerModel. It covers which
 * months to repeat in, a choice between days of the month or nth weekdays, a run time, a start
 * date, a time zone and an end rule. Each multi-select is a select2 list whose current selection
 * is also written, comma-joined, into a hidden input beside it. The inline script reads those
 * hidden values back on page load and applies them to the lists. The MonthType and EndType radio
 * groups decide which inputs the script enables, and each field has a validation message for its
 * matching model property.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using Microsoft.AspNet.Identity;
using MvcCheckBoxList.Model;
using MvcSiteMapProvider;
using MvcSiteMapProvider.Web;
using MvcSiteMapProvider.Web.Html;
using MvcSiteMapProvider.Web.Html.Models;
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Repository;
using Requestor.IoC;
using RequestorWebMVC;
using RequestorWebMVC.Models;

namespace ASP
{
/// <summary>
/// View page typed on TicketSchedulerModel. Model must be set before Execute runs, because nearly
/// every block below dereferences it.
/// </summary>
public class _Page_Views_TicketSchedulerManager__Monthly_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketSchedulerModel>
{
public _Page_Views_TicketSchedulerManager__Monthly_cshtml()
{
}
/// <summary>
/// Returns the running application instance as global_asax. The cast throws InvalidCastException if
/// the application instance is of another type.
/// </summary>
protected global_asax ApplicationInstance
{
    get
    {
        return ((global_asax)(Context.ApplicationInstance));
    }
}
/// <summary>
/// Writes the markup to the page output in document order. Resource strings go through Write, which
/// HTML-encodes plain strings. The Html helpers return already-encoded HTML, which Write passes
/// through without encoding it again.
/// </summary>
public override void Execute()
{
WriteLiteral("<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"SelectedRepeat\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Monthly.RepeatEvery);

WriteLiteral(" </label>\r\n    <div");

WriteLiteral(" class=\"col-md-5\"");

WriteLiteral(">       \r\n");

WriteLiteral("         ");

// Multiple select bound to SelectedMonths, with its options taken from Model.Months. The
// select2-monthly class is the hook the script uses to turn every such list into a select2 widget.
Write(Html.DropDownListFor(m => m.SelectedMonths, Model.Months, new { @class = "select2-monthly", multiple = "multiple", style = "width:100%" }));

WriteLiteral(" \r\n        <input");

WriteLiteral(" type=\"hidden\"");

// Hidden copy of the month selection, joined with commas: selected months 1, 3 and 5 give "1,3,5".
// SelectedMonths must not be null, since ToList throws on a null source. An empty list gives an
// empty value, which the script skips.
WriteAttribute("value", Tuple.Create(" value=\"", 424), Tuple.Create("\"", 480)
, Tuple.Create(Tuple.Create("", 432), Tuple.Create<System.Object, System.Int32>(string.Join(",",Model.SelectedMonths.ToList())
, 432), false)
);

WriteLiteral(" class=\"selectedMonths\"");

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n            <strong>\r\n");

WriteLiteral("                ");

Write(Html.ValidationMessageFor(vl => vl.SelectedMonths));

WriteLiteral("\r\n            </strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"SelectedRepeat\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Monthly.Mode);

WriteLiteral(" </label>\r\n    <div");

WriteLiteral(" class=\"col-md-5\"");

WriteLiteral(">\r\n        <table");

WriteLiteral(" class=\"table-no-spaces\"");

WriteLiteral(">\r\n            <tr>\r\n                <td");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n                    <label>");

// Option 1 of MonthType is rendered checked and picks specific days of the month. When the script
// sees value 1, it enables the day-of-month list and disables the two weekday lists.
Write(Html.RadioButton("MonthType",1,true));

WriteLiteral(" ");

Write(LocalResources.TicketSchedulerManger._Monthly.Day);

WriteLiteral("</label>\r\n                </td>\r\n                <td");

WriteLiteral(" class=\"full-width\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

Write(Html.DropDownListFor(m => m.SelectedDaysInMonth, Model.DaysCount, new { @class = "select2-monthly", multiple = "multiple",style= "width:100%;" }));

WriteLiteral("\r\n                    <input");

WriteLiteral(" type=\"hidden\"");

// Same comma-joined hidden copy as for months, here of SelectedDaysInMonth; selected days 1 and 15
// give "1,15". SelectedDaysInMonth must likewise not be null.
WriteAttribute("value", Tuple.Create(" value=\"", 1370), Tuple.Create("\"", 1431)
, Tuple.Create(Tuple.Create("", 1378), Tuple.Create<System.Object, System.Int32>(string.Join(",",Model.SelectedDaysInMonth.ToList())
, 1378), false)
);

WriteLiteral(" class=\"selectedDaysInMonth\"");

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n                        <strong>\r\n");

WriteLiteral("                            ");

Write(Html.ValidationMessageFor(vl => vl.SelectedDaysInMonth));

WriteLiteral("\r\n                        </strong>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n                    <label>");

// Option 2 of MonthType picks nth weekdays. Any checked value other than 1 makes the script enable
// the two lists below and disable the day-of-month list.
Write(Html.RadioButton("MonthType",2));

WriteLiteral(" ");

Write(LocalResources.TicketSchedulerManger._Monthly.In);

WriteLiteral("</label>\r\n                </td>\r\n                <td");

WriteLiteral(" class=\"full-width\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

// The nth-week list and the weekday list share one row at 20% and 80% width, each less 2px so the
// pair fits side by side. A choice such as week 2 with Monday is held in two separate model
// properties, one per list.
Write(Html.DropDownListFor(m => m.SelectedNthDaysOfWeekInMonth, Model.WeeksCount, new { @class = "select2-monthly", multiple = "multiple", style="width:calc(20% - 2px);" }));

WriteLiteral("\r\n");

WriteLiteral("                    ");

Write(Html.DropDownListFor(m => m.SelectedDaysOfWeek, Model.Days, new { @class = "select2-monthly", multiple = "multiple", style= "width:calc(80% - 2px);" }));

WriteLiteral("\r\n                    <input");

WriteLiteral(" type=\"hidden\"");

// Each of the two weekday selections gets its own hidden copy, so the script can restore each list
// separately. Both source collections must be non-null for ToList.
WriteAttribute("value", Tuple.Create(" value=\"", 2382), Tuple.Create("\"", 2452)
, Tuple.Create(Tuple.Create("", 2390), Tuple.Create<System.Object, System.Int32>(string.Join(",",Model.SelectedNthDaysOfWeekInMonth.ToList())
, 2390), false)
);

WriteLiteral(" class=\"selectedNthDaysOfWeekInMonth\"");

WriteLiteral(" />\r\n                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2535), Tuple.Create("\"", 2595)
, Tuple.Create(Tuple.Create("", 2543), Tuple.Create<System.Object, System.Int32>(string.Join(",",Model.SelectedDaysOfWeek.ToList())
, 2543), false)
);

WriteLiteral(" class=\"selectedDaysOfWeek\"");

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n                        <strong>\r\n");

WriteLiteral("                            ");

Write(Html.ValidationMessageFor(vl => vl.SelectedNthDaysOfWeekInMonth));

WriteLiteral("\r\n                        </strong>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n                        <strong>\r\n");

WriteLiteral("                            ");

// Each weekday list keeps its own validation message, so errors for either property appear on
// their own.
Write(Html.ValidationMessageFor(vl => vl.SelectedDaysOfWeek));

WriteLiteral("\r\n                        </strong>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"SelectedRepeat\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Monthly.RunIn);

WriteLiteral(" </label>\r\n    <div");

WriteLiteral(" class=\"col-md-5\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"RunAt\"");

WriteLiteral(" id=\"RunAt\"");

WriteLiteral(" class=\"required form-control\"");

// RunAt is written in 24-hour HH:mm form, so 2:05 PM becomes "14:05". The script attaches a
// timepicker to this box by its id.
WriteAttribute("value", Tuple.Create(" value=\"", 3436), Tuple.Create("\"", 3476)
, Tuple.Create(Tuple.Create("", 3444), Tuple.Create<System.Object, System.Int32>(Model.RunAt.ToString("HH:mm")
, 3444), false)
);

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n            <strong>\r\n");

WriteLiteral("                ");

Write(Html.ValidationMessageFor(vl => vl.RunAt));

WriteLiteral("\r\n            </strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"SelectedRepeat\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Monthly.StartFrom);

WriteLiteral(" </label>\r\n    <div");

WriteLiteral(" class=\"col-md-5\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"required\"");

WriteLiteral(" name=\"StartDate\"");

WriteLiteral(" id=\"StartDate\"");

// Uses the short date pattern of the server's current culture, so the text given to the datepicker
// depends on that culture, for example month/day/year under en-US.
WriteAttribute("value", Tuple.Create(" value=\"", 3917), Tuple.Create("\"", 3957)
, Tuple.Create(Tuple.Create("", 3925), Tuple.Create<System.Object, System.Int32>(Model.StartDate.ToString("d")
, 3925), false)
);

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n            <strong>\r\n");

WriteLiteral("                ");

Write(Html.ValidationMessageFor(vl => vl.StartDate));

WriteLiteral("\r\n            </strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"SelectedRepeat\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Monthly.TimeZone);

WriteLiteral(" </label>\r\n    <div");

WriteLiteral(" class=\"col-md-5\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

// Shows the TimeZone property through the display template named TimeZones instead of the default
// display for its type.
Write(Html.DisplayFor(m => m.TimeZone, "TimeZones"));

WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n            <strong>\r\n");

WriteLiteral("                ");

Write(Html.ValidationMessageFor(vl => vl.TimeZone));

WriteLiteral("\r\n            </strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"SelectedRepeat\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Monthly.End);

WriteLiteral(" </label>\r\n    <div");

WriteLiteral(" class=\"col-md-5\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

// The EndType radios get explicit ids so the following label elements' for attributes point at
// them. Option 1 is checked by default and is labelled with the Never resource. These labels reuse
// the _Daily resource strings.
Write(Html.RadioButton("EndType", 1, true, new { id="EndTypeNever" }));

WriteLiteral(" <label");

WriteLiteral(" for=\"EndTypeNever\"");

WriteLiteral("> ");

Write(LocalResources.TicketSchedulerManger._Daily.Never);

WriteLiteral(" </label> <br />\r\n");

WriteLiteral("        ");

Write(Html.RadioButton("EndType", 2, new { id = "EndTypeDay" }));

WriteLiteral(" <label");

WriteLiteral(" for=\"EndTypeDay\"");

WriteLiteral(">");

Write(LocalResources.TicketSchedulerManger._Daily.Day);

WriteLiteral("</label> <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"EndDate\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" id=\"EndDate\"");

// EndDate is nullable. Without a value the box renders value="" instead of a date; with a value it
// uses the same short date pattern as StartDate.
WriteAttribute("value", Tuple.Create(" value=\"", 5124), Tuple.Create("\"", 5198)
, Tuple.Create(Tuple.Create("", 5132), Tuple.Create<System.Object, System.Int32>(Model.EndDate.HasValue? Model.EndDate.Value.ToString("d"):""
, 5132), false)
);

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n            <strong>\r\n");

WriteLiteral("                ");

Write(Html.ValidationMessageFor(vl => vl.EndDate));

WriteLiteral("\r\n            </strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Runs once the DOM is ready. It first attaches the time and date pickers and select2, then binds
// change handlers on both radio groups. For each hidden input that has a value, it splits the
// value on commas and sets the matching list, triggering change so select2 redraws the restored
// selection; "1,3,5" selects those three months. Empty hidden values are falsy and are skipped.
// Last, it calls the enable/disable functions so the lists match whichever radios are checked on
// load. Browsers do not post disabled selects, so only the active MonthType's lists reach the
// server.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#RunAt\").timepicker();\r\n " +
"       $(\"#StartDate\").datepicker();\r\n        $(\"#EndDate\").datepicker();\r\n   " +
"     $(\".select2-monthly\").select2();\r\n\r\n        $(\"input[name=\'EndType\']\").on(\"c" +
"hange\", function () { DisableOrEnableEndDate(); });\r\n        $(\"input[name=\'Mont" +
"hType\']\").on(\"change\", function () { DisableOrEnableMonthType(); });\r\n\r\n        " +
"var value = $(\'input[type=\"hidden\"].selectedMonths\').val();\r\n\r\n        if (value" +
") {\r\n            var portalGroupsIds = $(\'input[type=\"hidden\"].selectedMonths\').v" +
"al().split(\',\');\r\n            $(\'#SelectedMonths\').val(portalGroupsIds).trigger(\"" +
"change\");\r\n        }\r\n\r\n        var value2 = $(\'input[type=\"hidden\"].selected" +
"DaysInMonth\').val();\r\n\r\n        if (value2) {\r\n            var portalGroupsIds2" +
" = $(\'input[type=\"hidden\"].selectedDaysInMonth\').val().split(\',\');\r\n            $" +
"(\'#SelectedDaysInMonth\').val(portalGroupsIds2).trigger(\"change\");\r\n        }\r\n\r\n " +
"       var value3 = $(\'input[type=\"hidden\"].selectedNthDaysOfWeekInMonth\').val();" +
"\r\n\r\n        if (value3) {\r\n            var portalGroupsIds3 = $(\'input[type=\"h" +
"idden\"].selectedNthDaysOfWeekInMonth\').val().split(\',\');\r\n            $(\'#Select" +
"edNthDaysOfWeekInMonth\').val(portalGroupsIds3).trigger(\"change\");\r\n        }\r\n\r\n" +
"        var value4 = $(\'input[type=\"hidden\"].selectedDaysOfWeek\').val();\r\n\r\n    " +
"    if (value4) {\r\n            var portalGroupsIds4 = $(\'input[type=\"hidden\"].se" +
"lectedDaysOfWeek\').val().split(\',\');\r\n            $(\'#SelectedDaysOfWeek\').val(por" +
"talGroupsIds4).trigger(\"change\");\r\n        }\r\n\r\n        DisableOrEnableEndDate(" +
");\r\n        DisableOrEnableMonthType();\r\n    });\r\n\r\n    function DisableOrEnableMo" +
"nthType() {\r\n        if ($(\'input[name=\"MonthType\"]:checked\').val() == 1) {\r\n    " +
"        $(\"#SelectedDaysInMonth\").prop(\"disabled\", false);\r\n            $(\"#Sele" +
"ctedNthDaysOfWeekInMonth\").prop(\"disabled\", true);\r\n            $(\"#SelectedDaysOfW" +
"eek\").prop(\"disabled\", true);\r\n        }\r\n        else {\r\n            $(\"#Select" +
"edDaysInMonth\").prop(\"disabled\", true);\r\n            $(\"#SelectedNthDaysOfWeekInM" +
"onth\").prop(\"disabled\", false);\r\n            $(\"#SelectedDaysOfWeek\").prop(\"disabled" +
"\", false);\r\n        }\r\n    }\r\n</script>\r\n");

}
}
}
