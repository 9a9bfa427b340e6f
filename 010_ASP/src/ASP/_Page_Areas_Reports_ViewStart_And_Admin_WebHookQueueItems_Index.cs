/*
 * Holds two Razor view pages. One sets the shared layout for views in the Reports area. The other
 * renders the admin page that lists queued webhook items. Its Execute first turns the model's
 * automation and state option lists into delimited strings, then writes a help box, an empty
 * jqGrid table with pager, two hidden jQuery UI dialogs and a script block. The script reuses
 * those strings as the grid's drop-down filter values and writes the server's queue-state enum
 * numbers as JavaScript variables for the state formatter. Rows load as JSON from DataForGrid; the
 * history-days dialog posts a new day count, and delete links navigate only after confirmation.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Dynamic;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Microsoft.AspNet.Identity;
    using RequestorWebMVC;
    using RequestorWebMVC.Controllers;
    using LocalResources;
    
    
    /// <summary>
    /// Runs before each view under the Reports area folder. By setting Layout in Execute, it makes
    /// those views render inside the shared _Layout page unless a view assigns its own Layout.
    /// </summary>
    public class _Page_Areas_Reports_Views__ViewStart_cshtml : System.Web.Mvc.ViewStartPage {
        
        public _Page_Areas_Reports_Views__ViewStart_cshtml() {
        }
        
        /// <summary>
        /// Casts the request's HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void Execute() {
            #line 1 "..\..\Areas\Reports\Views\_ViewStart.cshtml"
  
    Layout = "~/Views/Shared/_Layout.cshtml";

#line default
#line hidden
        }
    }
}
namespace ASP {
    using System;
    using LocalResources;
    using System.IO;
    using System.Linq;
    
    
    /// <summary>
    /// Typed to WebHookQueueItemIndexModel, whose Automations and States collections of Value/Text
    /// items become the grid's filter options.
    /// </summary>
    public class _Page_Areas_Admin_Views_WebHookQueueItems_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.WebHookQueueItemIndexModel> {
        
        public _Page_Areas_Admin_Views_WebHookQueueItems_Index_cshtml() {
        }
        
        /// <summary>
        /// Same cast as in the Reports view start, but the type is qualified with RequestorWebMVC
        /// because this namespace block does not import that namespace.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance {
            get {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void Execute() {
            
            #line 3 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
  
    ViewBag.Title = "Index";
    // Builds jqGrid select-filter text in the form ";value:text;value:text", which is appended
    // after the "all" option later in the script. For example, automations 3/"Order" and
    // 5/"Invoice" give ";3:Order;5:Invoice". With no automations the result is empty, so only the
    // "all" option remains. JavaScriptStringEncode escapes quotes and backslashes so the result
    // can sit inside a single-quoted JavaScript literal.
    string sendersString = System.Web.HttpUtility.JavaScriptStringEncode(Model.Automations.Any() ? ";" + string.Join(";", Model.Automations.Select(s => s.Value + ":" + s.Text)) : "");
    // Same format as the automation list, but States is joined without an emptiness check, so the
    // leading separator is always present.
    string statesString = System.Web.HttpUtility.JavaScriptStringEncode(";" + string.Join(";", Model.States.Select(s => s.Value + ":" + s.Text)));

#line default
#line hidden

WriteLiteral("\r\n\r\n");


            // Registers the "head" section with only a line break, so a layout that renders this
            // section receives it as defined.
            DefineSection("head", new System.Web.WebPages.SectionWriter(() => {
WriteLiteral("\r\n");
            }));

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"new-help-box right\"");

WriteLiteral(">\r\n    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n    <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

// Write HTML-encodes the resource text, while WriteLiteral emits markup unchanged; the help box
// mixes both.
Write(LocalResources.Administration.WebHookQueueItems.Index.RecordsOfLaunch);

WriteLiteral(" <a");

// The link calls openDialog, defined at the end of the script block, to open the history-days
// dialog; its id lets the OK handler rewrite the link text after a successful save.
WriteLiteral(" href=\"javascript:openDialog();\"");

WriteLiteral(" id=\"NumberOfDaysA\"");

WriteLiteral(">");

// Reads the retention period from the loaded configuration at render time, so the page shows
// whatever value is current when the request runs.
Write(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.WebHookQueueItemsHistoryDays);

WriteLiteral(" ");

// Chooses the word form by count: 1 gives Day, 2 through 4 give Days, and 5 or more give Days2.
// For example, 7 renders "7 " plus Days2. A value of 0 or below also falls into the Days branch,
// because it is not 1 and is at most 4.
Write(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.WebHookQueueItemsHistoryDays == 1
    ? LocalResources.Administration.WebHookQueueItems.Index.Day
    : Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.WebHookQueueItemsHistoryDays <= 4
        ? LocalResources.Administration.WebHookQueueItems.Index.Days
        : LocalResources.Administration.WebHookQueueItems.Index.Days2);

WriteLiteral("</a>");

Write(LocalResources.Administration.WebHookQueueItems.Index.WebHookQueueIsDeletedAutomatically);

WriteLiteral("\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n\r\n<table");

WriteLiteral(" id=\"jqGridWebhookItemsData\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridWebhookItemsDataPager\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Smazat webhook\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

// Hidden markup that jQuery UI turns into the delete confirmation dialog; its buttons are attached
// later, each time a delete link is clicked.
WriteLiteral("></span>Opravdu si přejede webhook odstranit?</p>\r\n</div>\r\n\r\n<div");

// Hidden form for editing the retention days. The script converts it into a modal dialog, and the
// help-box link opens it.
WriteLiteral(" id=\"DialogWebHookQueueItemsHistoryDays\"");

WriteLiteral(" class=\"hidden form-horizontal\"");

// Title comes from a resource, and WriteAttribute HTML-encodes the value.
WriteAttribute("title", Tuple.Create(" title=\"", 1672), Tuple.Create("\"", 1747)
, Tuple.Create(Tuple.Create("", 1680), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.WebHookQueueItems.Index.WebHookQueue
, 1680), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"col-md-4 control-label\"");

WriteLiteral(" for=\"WebHookQueueItemsHistoryDays\"");

WriteLiteral(">");

Write(LocalResources.Administration.WebHookQueueItems.Index.NumberOfDays);

WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"number\"");

// The browser minimum of 1 matches the client check in the OK handler, which rejects values of 0
// or below.
WriteLiteral(" min=\"1\"");

WriteLiteral(" id=\"WebHookQueueItemsHistoryDays\"");

WriteLiteral(" class=\"form-control\"");

// Prefills the input with the configured day count, so the dialog opens showing the current
// setting.
WriteAttribute("value", Tuple.Create(" value=\"", 2066), Tuple.Create("\"", 2184)
, Tuple.Create(Tuple.Create("", 2074), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.WebHookQueueItemsHistoryDays
, 2074), false)
);

WriteLiteral(" />\r\n            <div");

// The isNotNumber and greaterThanZero classes are the hooks the OK handler uses to show one of
// these two hidden messages.
WriteLiteral(" class=\"valid-error isNotNumber hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Administration.WebHookQueueItems.Index.TheNumberOfDaysMustBeNumber);

WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"valid-error greaterThanZero hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Administration.WebHookQueueItems.Index.TheNumberOfDaysMustBeGreaterThanZero);

WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

Write(LocalResources.Administration.WebHookQueueItems.Index.AvailabilityOfRecordsOfLaunch);

WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Each enum member is written as its integer value, so the browser compares the grid's numeric
// State cells against the same numbers the server uses.
WriteLiteral(">\r\n    var WebHookQueueItemStateEnumWaiting = ");

#line 136 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                       Write((int)Requestor.Domain.Model.Enumerations.WebHookQueueItemStateEnum.Waiting);

#line default
#line hidden

WriteLiteral(";\r\n    var WebHookQueueItemStateEnumSending = ");

#line 137 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                       Write((int)Requestor.Domain.Model.Enumerations.WebHookQueueItemStateEnum.Sending);

#line default
#line hidden

WriteLiteral(";\r\n    var WebHookQueueItemStateEnumSent = ");

#line 138 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                       Write((int)Requestor.Domain.Model.Enumerations.WebHookQueueItemStateEnum.Sent);

#line default
#line hidden

WriteLiteral(";\r\n    var WebHookQueueItemStateEnumError = ");

#line 139 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                       Write((int)Requestor.Domain.Model.Enumerations.WebHookQueueItemStateEnum.Error);

#line default
#line hidden

WriteLiteral(";\r\n    var WebHookQueueItemStateEnumCanceled = ");

#line 140 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                       Write((int)Requestor.Domain.Model.Enumerations.WebHookQueueItemStateEnum.Canceled);

#line default
#line hidden

// The history-days dialog is created closed and modal; the OK and Cancel button labels come from
// global resources and are used as the keys of the buttons object.
WriteLiteral(";\r\n    $(document).ready(function () {\r\n        $(\"#DialogWebHookQueueItemsHistoryDays" +
"\").dialog({\r\n            autoOpen: false,\r\n            resizable: true,\r\n            w" +
"idth: \"500\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: " +
"{\r\n");

WriteLiteral("                ");

Write(GlobalResources.Global.OK);

// The OK handler hides both validation messages first, so only the current failure shows. A
// non-numeric value shows isNotNumber; a value of 0 or below shows greaterThanZero. Otherwise it
// POSTs {days} as JSON, with days kept as the raw input string. On success it rewrites the
// help-box link with one of three fixed suffixes: 1 takes the first, 2 to 4 the second, anything
// else the third. For example, "3" takes the second. Then it closes the dialog. On failure it
// alerts the server's response text and leaves the dialog open.
WriteLiteral(": function () {\r\n                    $(\".isNotNumber\").hide();\r\n                  " +
"  $(\".greaterThanZero\").hide();\r\n                    if (!$.isNumeric($(\"#WebHookQu" +
"euItemsHistoryDays\").val())) {\r\n                        $(\".isNotNumber\").show();\r\n     " +
"               }\r\n                    else if (parseInt($(\"#WebHookQueueItemsHistory" +
"Days\").val()) <= 0) {\r\n                        $(\".greaterThanZero\").show();\r\n             " +
"       }\r\n                    else {\r\n                        $.ajax({\r\n                 " +
"           url: RQ_URL + \"/Admin/WebHookQueueItems/SetWebHookQueueItemsHistoryDay" +
"s\",\r\n                            type: \"POST\",\r\n                            data: JSON." +
"stringify({\r\n                                days: $(\"#WebHookQueueItemsHistoryDays\"" +
").val()\r\n                            }),\r\n                            dataType: \"json\"" +
",\r\n                            contentType: \"application/json; charset=utf-8\",\r\n   " +
"                         success: function (g) {\r\n                                var" +
" automationEvenDays = parseInt($(\"#WebHookQueueItemsHistoryDays\").val());\r\n          " +
"                      if (automationEvenDays == 1) {\r\n                               " +
"     $(\"#NumberOfDaysA\").html($(\"#WebHookQueueItemsHistoryDays\").val() + \" den\");\r\n   " +
"                             }\r\n                                else if (automationEvenD" +
"ays >= 2 && automationEvenDays <= 4) {\r\n                                    $(\"#Number" +
"OfDaysA\").html($(\"#WebHookQueueItemsHistoryDays\").val() + \" dny\");\r\n                " +
"                }\r\n                                else {\r\n                            " +
"        $(\"#NumberOfDaysA\").html($(\"#WebHookQueueItemsHistoryDays\").val() + \" dnů" +
"\");\r\n                                }\r\n                                $(\"#DialogWeb" +
"HookQueueItemsHistoryDays\").dialog(\"close\");\r\n                            },\r\n       " +
"                     error: function (error) { alert(error.responseText); },\r\n        " +
"                    complete: function () {\r\n                            }\r\n           " +
"             });\r\n                    }\r\n                },\r\n");

WriteLiteral("                ");

Write(GlobalResources.Global.Cancel);

// Cancel closes the dialog without resetting the input. The empty-result message element is built
// hidden and is inserted after the grid once the grid exists.
WriteLiteral(": function () {\r\n                    $(this).dialog(\"close\");\r\n                }\r\n    " +
"        }\r\n        });\r\n\r\n        var emptyMsgLogDataDiv = $(\"<div style=\'padding:5px" +
";\' class=\'hidden\'><span>");

#line 196 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                                // The message is HTML-encoded by Write and placed
                                                // inside a double-quoted JavaScript string.
                                                Write(LocalResources.Administration.WebHookQueueItems.Index.ThereIsNoWebhook);

#line default
#line hidden

WriteLiteral("</span></div>\");\r\n        $(\"#jqGridWebhookItemsData\").jqGrid({\r\n            u" +
"rl: \'");

#line 197 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
             // Url.Action with only an action name resolves against the current route's controller
             // and area, so the grid fetches from this controller's DataForGrid.
             Write(Url.Action("DataForGrid"));

#line default
#line hidden

// With autoencode on, jqGrid HTML-encodes cell data before it reaches the custom formatters. The
// Date column ignores its own cell value and shows the row's CreateDate field instead.
WriteLiteral("\',\r\n            mtype: \"GET\",\r\n            styleUI: \'Bootstrap\',\r\n            d" +
"atatype: \"json\",\r\n            autoencode: true,\r\n            colModel: [\r\n               " +
" { label: \'");

#line 201 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.Date);

#line default
#line hidden

WriteLiteral("\', name: \'CreatedUtc\', width: 70, formatter: createDateFormat, search: false },\r\n  " +
"              { label: \'");

#line 202 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.Automation);

#line default
#line hidden

// Automation filter: the "eq" operator and a select list whose first entry has an empty value
// meaning all, followed by the model's automations.
WriteLiteral("\', name: \'AutomationEvent\', width: 80, sortable: false, search: true, formatter: a" +
"utomationEventFormatter, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: \':\' " +
"+ Localization_All_Short + \'");

#line 202 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                                                                                                                                                                                               // Html.Raw prevents a second, HTML-level encoding of
                                                                                                                                                                                                               // text that was already JavaScript-encoded.
                                                                                                                                                                                                               Write(Html.Raw(sendersString));

#line default
#line hidden

WriteLiteral("\' } },\r\n                { label: \'");

#line 203 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.Url);

#line default
#line hidden

WriteLiteral("\', name: \'Url\', width: 80, sortable: false, formatter: urlFormat, search: false },\r" +
"\n                { label: \'");

#line 204 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.State);

#line default
#line hidden

// State filter works like the automation filter but uses the model's States list.
WriteLiteral("\', name: \'State\', width: 70, formatter: stateFormat, search: true, stype: \'select\'" +
", searchoptions: { sopt: [\'eq\'], value: \':\' + Localization_All_Short + \'");

#line 204 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                                                                                                                                                                          Write(Html.Raw(statesString));

#line default
#line hidden

WriteLiteral("\' } },\r\n                { label: \'");

#line 205 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.ResponseTime);

#line default
#line hidden

// The response-time formatter divides milliseconds by 1000 to two decimals. For example, 1534
// becomes "1.53s".
WriteLiteral("\', name: \'DurationInMilliseconds\', width: 50, formatter: durationFormat, search: fa" +
"lse },\r\n                { label: \'");

#line 206 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.SendAttemptsCount);

#line default
#line hidden

// A count of 0 shows "-". Otherwise the cell shows the bold count with a times sign and the
// LastSent value, for example "2× (…)".
WriteLiteral("\', name: \'SendAttemptsCount\', width: 80, formatter: sendAttemptsCountFormat, search" +
": false },\r\n                { label: \'");

#line 207 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          Write(LocalResources.Administration.WebHookQueueItems.Index.Message);

#line default
#line hidden

WriteLiteral("\', name: \'Message\', sortable: false, width: 200, search: false },\r\n                { l" +
"abel: \'");

#line 208 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                          // The Actions label is written without HTML encoding into a
                          // single-quoted JavaScript string.
                          Write(Html.Raw(GlobalResources.Global.Actions));

#line default
#line hidden

// Sorts newest first by CreatedUtc, with 20 rows per page by default. After each load, it hides
// the grid and shows the empty message when the record count is zero, and reverses this otherwise.
// Click handlers for delete are bound in gridComplete, set after creation, so rows from each
// reload get handlers.
WriteLiteral("\', name: \"actions\", width: 40, formatter: actionsFormat, sortable: false, search: " +
"false },\r\n            ],\r\n            shrinkToFit: true,\r\n            sortname: \'Cre" +
"atedUtc\',\r\n            sortorder: \"desc\",\r\n            autowidth: true,\r\n            h" +
"eight: \'auto\',\r\n            width: \'auto\',\r\n            rowNum: 20,\r\n            scrollOf" +
"fset: 0,\r\n            rowList: [20, 30, 50],\r\n            viewrecords: true,\r\n            " +
"loadComplete: function (data) {\r\n                initBsTooltip();\r\n                var" +
" ts = this;\r\n                if (ts.p.reccount === 0) {\r\n                    $(this)." +
"hide();\r\n                    emptyMsgLogDataDiv.show();\r\n                } else {\r\n   " +
"                 $(this).show();\r\n                    emptyMsgLogDataDiv.hide();\r\n     " +
"           }\r\n            },\r\n            pager: \"#jqGridWebhookItemsDataPager\",\r\n     " +
"       loadError: function (jqXHR, textStatus, errorThrown) {\r\n                alert" +
"(\'HTTP status code: \' + jqXHR.status + \'\\n\' +\r\n                    \'textStatus: \' + te" +
"xtStatus + \'\\n\' +\r\n                    \'errorThrown: \' + errorThrown);\r\n               " +
" alert(\'HTTP message body (jqXHR.responseText): \' + \'\\n\' + jqXHR.responseText);\r\n   " +
"         }\r\n        });\r\n        emptyMsgLogDataDiv.insertAfter($(\"#jqGridWebhookIte" +
"msData\").parent());\r\n        $(\"#jqGridWebhookItemsData\").setGridWidth(\'100%\');\r\n      " +
"  $(\'#jqGridWebhookItemsData\').jqGrid().setGridParam(\r\n            {\r\n                g" +
"ridComplete: function () {\r\n                    $(\".deleteLink\").click(function (e) " +
"{\r\n                        e.preventDefault();\r\n                        var targetUrl" +
" = $(this).attr(\"href\");\r\n\r\n                        $(\"#dialog-confirm\").dialog({\r\n       " +
"                     buttons: {\r\n                                \"");

#line 239 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                 // The Yes handler sends the browser to the link's Delete URL, so
                                 // deletion happens through a normal navigation to that address.
                                 Write(GlobalResources.Global.YesBig);

#line default
#line hidden

WriteLiteral("\": function () {\r\n                                    window.location.href = targe" +
"tUrl;\r\n                                },\r\n                                \"");

#line 242 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                 Write(GlobalResources.Global.NoBig);

#line default
#line hidden

// filterToolbar enables the State and Automation drop-downs. The navigator shows only a refresh
// button. The confirm dialog is initialized closed here, and its buttons are supplied per click.
// stateFormat maps each known state to a fixed colour and leaves the colour empty for any other
// value. The text shown is the row's StateAsString. The automation formatter links to the
// automation event's edit page and encodes the displayed name.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n " +
"                               }\r\n                            }\r\n                    " +
"    });\r\n\r\n                        $(\"#dialog-confirm\").dialog(\"open\");\r\n              " +
"      });\r\n                },\r\n        });\r\n        $(\'#jqGridWebhookItemsData\').jqG" +
"rid(\'filterToolbar\');\r\n        $(\'#jqGridWebhookItemsData\').jqGrid(\'navGrid\', \"#jqGrid" +
"WebhookItemsDataPager\", {\r\n            search: false, // show search button on the t" +
"oolbar\r\n            add: false,\r\n            edit: false,\r\n            del: false,\r\n   " +
"         refresh: true\r\n        });\r\n\r\n        $(\"#dialog-confirm\").dialog({\r\n       " +
"     autoOpen: false,\r\n            modal: true,\r\n            resizable: false\r\n        " +
"});\r\n    });\r\n\r\n    function createDateFormat(cellValue, options, rowObject) {\r\n " +
"       var createDateHtml = rowObject.CreateDate;\r\n        return createDateHtml;\r" +
"\n    }\r\n\r\n    function stateFormat(cellValue, options, rowObject) {\r\n        var" +
" color = \"\";\r\n        if (cellValue == WebHookQueueItemStateEnumWaiting) {\r\n       " +
"     color = \"#0000FF\";\r\n        } else if (cellValue == WebHookQueueItemStateEnumSe" +
"nding) {\r\n            color = \"#CCCC00\";\r\n        } else if(cellValue == WebHookQue" +
"ueItemStateEnumSent) {\r\n            color = \"#008000\";\r\n        } else if (cellValue =" +
"= WebHookQueueItemStateEnumError) {\r\n            color = \"#FF0000\";\r\n        } else if" +
" (cellValue == WebHookQueueItemStateEnumCanceled) {\r\n            color = \"#800000\";\r\n " +
"       }\r\n        return \"<div style=\'color:\" + color + \"\'>\" + rowObject.StateAsStrin" +
"g + \"</div>\";\r\n    }\r\n\r\n    function urlFormat(cellValue, options, rowObject) {\r\n " +
"       var url = $.jgrid.htmlEncode(cellValue);\r\n        return \"<a href=\\\"\" + url + \"\\\">\" + url + \"</a>\";\r\n    }\r\n\r\n    fu" +
"nction urlFormat(cellValue, options, rowObject) {\r\n        var url = $.jgrid.htmlEncode(cellValue);\r\n        return \"<a href=\\\"\" + url + \"\\\">\" + url + \"</a>\";\r\n    }\r\n\r\n    function durationFormat(cellValue," +
" options, rowObject) {\r\n        return (cellValue / 1000).toFixed(2) + \"s\";\r\n    }" +
"\r\n\r\n    function sendAttemptsCountFormat(cellValue, options, rowObject) {\r\n        " +
"if (cellValue == 0)\r\n            return \"-\";\r\n        return \"<strong>\" + rowObject" +
".SendAttemptsCount + \"&times;</strong> (\" + rowObject.LastSent + \")\";\r\n    }\r\n\r\n   " +
" function automationEventFormatter(cellValue, options, rowObject) {\r\n        return" +
" \"<a href=\'\" + RQ_URL + \"/Admin/AutomationEvents/Edit/\" + rowObject.AutomationEventI" +
"d + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\";\r\n    }\r\n\r\n    function actionsFormat(cellValue, optio" +
"ns, rowObject) {\r\n        return \"<a class=\'deleteLink jqgrid-bootstrap-table-delete\'" +
" data-toggle=\'tooltip\' title=\'");

#line 330 "..\..\Areas\Admin\Views\WebHookQueueItems\Index.cshtml"
                                                           // The tooltip text is HTML-encoded and then placed
                                                           // inside a single-quoted HTML attribute within a
                                                           // double-quoted JavaScript string.
                                                           Write(GlobalResources.Global.Delete);

#line default
#line hidden

// Each delete link targets Delete/{Id} under RQ_URL; the deleteLink class is what gridComplete
// binds the confirmation to. openDialog is global so the help-box link can call it from its
// javascript: href.
WriteLiteral("\' href=\'\" + RQ_URL + \"/Admin/WebHookQueueItems/Delete/\" + rowObject.Id + \"\'><i clas" +
"s=\\\"fa fa-trash-o fa-lg fa-fw\\\"></i></a>\";\r\n    }\r\n\r\n    function openDialog() {\r\n        $" +
"(\"#DialogWebHookQueueItemsHistoryDays\").dialog(\"open\");\r\n    }\r\n</script>");

        }
    }
}
