/*
 * Renders the admin page for the automation event log. A help box shows how many days log records
 * are kept, and its link opens a jQuery UI dialog that posts a new day count to the server. Below
 * it, a jqGrid loads log rows as JSON from the LogDataForGrid action, with filter dropdowns built
 * on the server from the model's automations and from Yes/No labels. Client-side formatters turn
 * each row's flags, ids and numeric event source into links and Font Awesome icons. The
 * server-side C# only builds strings and writes markup and script, in the order they appear on the
 * page.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Requestor.Application;
    using Requestor.Domain.Model;
    using Requestor.Domain.Enumerations;
    using Requestor.Application.Interfaces;
    using RequestorWebMVC;
    using EventSource = Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum;



    /// <summary>
    /// View page typed to AutomationLogModel. Its Automations list supplies the options for the
    /// automation filter dropdown.
    /// </summary>
    public class _Page_Areas_Admin_Views_AutomationEvents_Log_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.AutomationLogModel>
    {
        public _Page_Areas_Admin_Views_AutomationEvents_Log_cshtml()
        {
        }
        /// <summary>
        /// Casts Context.ApplicationInstance to global_asax, so reading this property throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the whole response in document order. The day count, the resource texts and the
        /// enum numbers are read once per request and written into both the HTML and the inline
        /// script.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 8 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
  
    ViewBag.Title = "Log";
    // The page renders inside the shared layout, which must declare the "head" section defined
    // below.
    Layout = "~/Views/Shared/_Layout.cshtml";

    // Builds the jqGrid select options for the Result column in "value:label;value:label" form. C#
    // bool-to-string gives "True" and "False", so with labels Yes and No this is
    // ";True:Yes;False:No". The script prepends ':' plus the "All" label, giving
    // ":All;True:Yes;False:No", where the empty value means no filter.
    var boolValues = ";" + true + ":" + GlobalResources.Global.YesBig + ";" + false + ":" + GlobalResources.Global.NoBig;
    // Same format for the automation filter: items (3,"Close") and (7,"Notify") give
    // ";3:Close;7:Notify", and an empty list gives just ";". Each text is HTML-encoded here and
    // JavaScript-string-encoded where it is embedded. Select throws ArgumentNullException if
    // Automations is null.
    var automationValues = ";" + string.Join(";", Model.Automations.Select(s => s.Value + ":" + HttpUtility.HtmlEncode(s.Text)));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 16 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
 // The head section contributes only a newline, so the layout's head slot gets no extra content
 // from this page.
 DefineSection("head", () => {
WriteLiteral("\r\n");
            
            #line default
            #line hidden
            
            #line 17 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
}); 

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"new-help-box right\"");

WriteLiteral(">\r\n    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n    <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 21 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
   // Intro text of the help box. The link that follows shows the current retention count, and
   // clicking it calls openDialog from the script at the bottom of the page.
   Write(LocalResources.Administration.AutomationEvents.Log.RecordsOfLaunch);

            
            #line default
            #line hidden
WriteLiteral(" <a");

WriteLiteral(" href=\"javascript:openDialog();\"");

// The script's success handler rewrites this element's HTML with the new count and suffix after a
// save, so the id must stay in sync with it.
WriteLiteral(" id=\"NumberOfDaysA\"");

WriteLiteral(">");

            
            #line 21 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                          // Retention day count read from the loaded configuration at render time.
                          // It is read again for the plural choice and for the dialog's input
                          // value.
                          Write(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.AutomationEventDays);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 21 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                                                                                                                                                                              // Chooses the word form by count: exactly 1 uses
                                                                                                                                                                                              // Day, 2–4 (and also 0 or negative values, since
                                                                                                                                                                                              // only "<= 4" is tested) uses Days, and anything
                                                                                                                                                                                              // above 4 uses Days2. For example, 3 gives Days and
                                                                                                                                                                                              // 7 gives Days2.
                                                                                                                                                                                              Write((Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.AutomationEventDays == 1) ?
                                                    LocalResources.Administration.AutomationEvents.Log.Day :
                                                    (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.AutomationEventDays <= 4) ? LocalResources.Administration.AutomationEvents.Log.Days :
                                                    LocalResources.Administration.AutomationEvents.Log.Days2);

            
            #line default
            #line hidden
WriteLiteral("</a>");

            
            #line 24 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                       Write(LocalResources.Administration.AutomationEvents.Log.AutomationEventIsDeletedAutomatically);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n\r\n<table");

// Grid table and pager container. Their ids are the selectors used by the jqGrid setup, the pager
// option and navGrid in the script.
WriteLiteral(" id=\"jqGridLogData\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridLogDataPager\"");

WriteLiteral("></div>\r\n\r\n<div");

// Dialog body, hidden until jQuery UI turns it into a dialog with autoOpen false, so it shows only
// when openDialog is called.
WriteLiteral(" id=\"DialogAutomationEventDays\"");

WriteLiteral(" class=\"hidden form-horizontal\"");

// Writes the title attribute from the AutomationEvents resource string. The numbers are text
// positions the attribute writer is given, and false marks the value as a non-literal expression.
WriteAttribute("title", Tuple.Create(" title=\"", 1513), Tuple.Create("\"", 1589)
            
            #line 26 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
, Tuple.Create(Tuple.Create("", 1521), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.AutomationEvents.Log.AutomationEvents
            
            #line default
            #line hidden
, 1521), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"col-md-4 control-label\"");

WriteLiteral(" for=\"AutomationEventDays\"");

WriteLiteral(">");

            
            #line 28 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                                                          Write(LocalResources.Administration.AutomationEvents.Log.NumberOfDays);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"number\"");

// min="1" only constrains the browser control. The OK handler repeats the numeric and
// greater-than-zero checks before posting.
WriteLiteral(" min=\"1\"");

WriteLiteral(" id=\"AutomationEventDays\"");

WriteLiteral(" class=\"form-control\"");

// Prefills the input with the configured day count, so opening the dialog shows the current
// setting.
WriteAttribute("value", Tuple.Create(" value=\"", 1887), Tuple.Create("\"", 1996)
            
            #line 29 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                                      , Tuple.Create(Tuple.Create("", 1895), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.AutomationEventDays
            
            #line default
            #line hidden
, 1895), false)
);

WriteLiteral(" />\r\n            <div");

// The two error blocks start hidden. The OK handler hides both first, then shows at most one, so
// only one message is visible after each click.
WriteLiteral(" class=\"valid-error isNotNumber hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 31 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
           Write(LocalResources.Administration.AutomationEvents.Log.TheNumberOfDaysMustBeNumber);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"valid-error greaterThanZero hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 34 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
           Write(LocalResources.Administration.AutomationEvents.Log.TheNumberOfDaysMustBeGreaterThanZero);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 37 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
           Write(LocalResources.Administration.AutomationEvents.Log.AvailabilityOfRecordsOfLaunch);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Dialog setup runs on document ready. Button labels come from resource strings written directly
// into the buttons object.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#DialogAutomationEventDays\").dialog({\r\n            autoOpen: false,\r\n            resizable: true,\r\n            width: \"500\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: {\r\n");

WriteLiteral("                ");

            
            #line 48 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
           Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
// OK handler. "abc" fails isNumeric and shows isNotNumber. "0" or "-2" pass isNumeric but parseInt
// gives 0 or less, so greaterThanZero shows. "2.5" passes because parseInt gives 2, yet the raw
// string "2.5" is what gets posted. On success the link text is rebuilt with a fixed suffix chosen
// by 1, 2–4 or any other value, and the dialog closes. On failure the server's response text is
// shown in an alert.
WriteLiteral(@": function () {
                    $("".isNotNumber"").hide();
                    $("".greaterThanZero"").hide();
                    if (!$.isNumeric($(""#AutomationEventDays"").val())) {
                        $("".isNotNumber"").show();
                    }
                    else if (parseInt($(""#AutomationEventDays"").val()) <= 0) {
                        $("".greaterThanZero"").show();
                    }
                    else {
                        $.ajax({
                            url: RQ_URL + ""/Admin/AutomationEvents/SetAutomationEventDays"",
                            type: ""POST"",
                            data: JSON.stringify({
                                days: $(""#AutomationEventDays"").val()
                            }),
                            dataType: ""json"",
                            contentType: ""application/json; charset=utf-8"",
                            success: function (g) {
                                var automationEvenDays = parseInt($(""#AutomationEventDays"").val());
                                if (automationEvenDays == 1) {
                                    $(""#NumberOfDaysA"").html($(""#AutomationEventDays"").val() + "" den"");
                                }
                                else if (automationEvenDays >= 2 && automationEvenDays <= 4) {
                                    $(""#NumberOfDaysA"").html($(""#AutomationEventDays"").val() + "" dny"");
                                }
                                else {
                                    $(""#NumberOfDaysA"").html($(""#AutomationEventDays"").val() + "" dnů"");
                                }
                                $(""#DialogAutomationEventDays"").dialog(""close"");
                            },
                            error: function (error) { alert(error.responseText); },
                            complete: function () {
                            }
                        });
                    }
                },
");

WriteLiteral("                ");

            
            #line 81 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
           Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Cancel only closes the dialog. Typed values stay in the input and are not reset to the saved
// count.
WriteLiteral(": function () {\r\n                    $(this).dialog(\"close\");\r\n                }\r\n            }\r\n        });\r\n\r\n        var emptyMsgLogDataDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 86 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                                                            // The empty-log message is built with the hidden
                                                                            // class. loadComplete toggles it against the grid,
                                                                            // and it is placed after the grid's parent once the
                                                                            // grid exists.
                                                                            Write(LocalResources.Administration.AutomationEvents.Log.ThereAreNoInformationInLog);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n        $(\"#jqGridLogData\").jqGrid({\r\n            url: \'");

            
            #line 87 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                // Url.Action with only an action name resolves against the current controller, so
                // the data URL follows this view's controller and area.
                Write(Url.Action("LogDataForGrid"));

            
            #line default
            #line hidden
// Rows come from a GET returning JSON. Each colModel name must match a property of the row
// objects, and the formatters also read extra row fields such as the ids and Exists flags.
WriteLiteral("\',\r\n            mtype: \"GET\",\r\n            styleUI: \'Bootstrap\',\r\n            datatype: \"json\"," +
"\r\n            colModel: [\r\n              { label: \'");

            
            #line 91 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                  Write(LocalResources.Administration.AutomationEvents.Log.Date);

            
            #line default
            #line hidden
// Date column. It sorts on CreatedUtc, but createDateFormat displays the row's CreateDate text
// instead of the cell value.
WriteLiteral(@"', name: 'CreatedUtc', width: 50, formatter: createDateFormat, search: false },
              { label: '");

            
            #line 92 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                   Write(LocalResources.Administration.AutomationEvents.Log.AutomationEvent);

            
            #line default
            #line hidden
// Automation column with a select filter using only the 'eq' operator, so the filter toolbar sends
// the chosen automation value, or an empty value for "All".
WriteLiteral("\', name: \'AutomationEvent\', width: 85, sortable: false, search: true, formatter:" +
" automationEventFormatter, stype: \'select\', searchoptions: { sopt: [\'eq\'], valu" +
"e: \':\' + Localization_All_Short + \'");

            
            #line 92 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                                                                                                                                                        // JavaScriptStringEncode keeps quotes and
                                                                                                                                                                        // backslashes in automation texts from ending the
                                                                                                                                                                        // single-quoted string. Html.Raw stops the result
                                                                                                                                                                        // being HTML-encoded a second time.
                                                                                                                                                                        Write(Html.Raw(HttpUtility.JavaScriptStringEncode(automationValues)));

            
            #line default
            #line hidden
WriteLiteral("\' } },\r\n              { label: \'");

            
            #line 93 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                   Write(LocalResources.Administration.AutomationEvents.Log.Event);

            
            #line default
            #line hidden
// Event column, whose icon comes from eventSourceFormatter. It is not searchable and not sortable.
WriteLiteral("\', name: \'EventSource\', width: 25, formatter: eventSourceFormatter, sortable: fal" +
"se, align: \'center\', search: false, },\r\n              { label: \'");

            
            #line 94 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                   Write(LocalResources.Administration.AutomationEvents.Log.Object);

            
            #line default
            #line hidden
// Object column with a free-text filter. objectFormatter ignores the cell value and reads
// ObjectName and the link flags from the row.
WriteLiteral("\', name: \'ObjectName\', width: 60, sortable: false, formatter: objectFormatter, s" +
"earch: true, stype: \'text\' },\r\n              { label: \'");

            
            #line 95 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                   Write(LocalResources.Administration.AutomationEvents.Log.ActionText);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'ActionText\', width: 50, sortable: false, formatter: plainTextFormatter, search: false },\r\n              { " +
"label: \'");

            
            #line 96 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                   Write(LocalResources.Administration.AutomationEvents.Log.Message);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Message\', width: 200, sortable: false, formatter: plainTextFormatter, search: false },\r\n              { " +
"label: \'");

            
            #line 97 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                   Write(LocalResources.Administration.AutomationEvents.Log.Result);

            
            #line default
            #line hidden
// The Result column is bound to the row's Error field. trueOrFalseFormat shows a red cross when
// Error is true and a green check otherwise, so a missing or false value shows as success.
WriteLiteral("\', name: \'Error\', width: 30, sortable: false, align: \'center\', formatter: trueOrFa" +
"lseFormat,stype: \'select\', searchoptions: { sopt: [\'eq\'], value: \':\' + Localization" +
"_All_Short + \'");

            
            #line 97 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
                                                                                                                                                                                       // boolValues is inserted without JavaScript
                                                                                                                                                                                       // encoding, unlike automationValues, so the Yes/No
                                                                                                                                                                                       // resource texts are written into the script as they
                                                                                                                                                                                       // stand.
                                                                                                                                                                                       Write(Html.Raw(boolValues));

            
            #line default
            #line hidden
// Default order is newest first by CreatedUtc, 20 rows per page. loadComplete swaps the grid for
// the empty message when the current page has zero records. filterToolbar adds inputs only for
// columns with search enabled, and navGrid keeps only the refresh button. In the formatters,
// objectFormatter checks ticket, user, customer and time record in that order and links the first
// flag that is set. It falls back to the encoded name, and plainTextFormatter turns any falsy
// encoded result into an empty string.
WriteLiteral(@"' } },
            ],
            shrinkToFit: true,
            sortname: 'CreatedUtc',
            sortorder: ""desc"",
            autowidth: true,
            height: 'auto',
            width: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50],
            viewrecords: true,
            loadComplete: function (data) {
                initBsTooltip();
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgLogDataDiv.show();
                } else {
                    $(this).show();
                    emptyMsgLogDataDiv.hide();
                }
            },
            pager: ""#jqGridLogDataPager"",
            loadError: function (jqXHR, textStatus, errorThrown) {
                alert('HTTP status code: ' + jqXHR.status + '\n' +
                    'textStatus: ' + textStatus + '\n' +
                    'errorThrown: ' + errorThrown);
                alert('HTTP message body (jqXHR.responseText): ' + '\n' + jqXHR.responseText);
            }
        });
        emptyMsgLogDataDiv.insertAfter($(""#jqGridLogData"").parent());
        $(""#jqGridLogData"").setGridWidth('100%');
        $('#jqGridLogData').jqGrid('filterToolbar');
        $('#jqGridLogData').jqGrid('navGrid', ""#jqGridLogDataPager"", {
            search: false, // show search button on the toolbar
            add: false,
            edit: false,
            del: false,
            refresh: true
        });
    });

    function openDialog() {
        $(""#DialogAutomationEventDays"").dialog(""open"");
    }

    function automationEventFormatter(cellValue, options, rowObject) {
        if (rowObject.AutomationEventExists == true) {
            return ""<a href='"" + RQ_URL + ""/Admin/AutomationEvents/Edit/"" + rowObject.AutomationEventId + ""'>"" + htmlEncode(cellValue) + ""</a>"";
        }
        else{
            return """";
        }
    }

    function plainTextFormatter(cellValue, options, rowObject) {
        return htmlEncode(cellValue) || '';
    }

    function objectFormatter(cellValue, options, rowObject) {
        if (rowObject.TicketExists) {
            return ""<a href='"" + RQ_URL + ""/Tickets/Show/"" + rowObject.TicketId + ""'>"" + htmlEncode(rowObject.ObjectName) + ""</a>"";
        }
        else if (rowObject.UserExists) {
            return ""<a href='"" + RQ_URL + ""/Account/User/"" + rowObject.UserId + ""'>"" + htmlEncode(rowObject.ObjectName) + ""</a>"";
        }
        else if (rowObject.CustomerExists) {
            return ""<a href='"" + RQ_URL + ""/Customers/Edit/"" + rowObject.CustomerId + ""'>"" + htmlEncode(rowObject.ObjectName) + ""</a>"";
        }
        else if (rowObject.TrackTimeRecordExists) {
            return ""<a href='"" + RQ_URL + ""/TrackTimeRecords/Index/"" + rowObject.TrackTimeRecordId + ""'>"" + htmlEncode(rowObject.ObjectName) + ""</a>"";
        }
        else {
            return htmlEncode(rowObject.ObjectName) || '';
        }
    }

    function trueOrFalseFormat(cellValue, options, rowObject) {
        if (cellValue == true)
        {
            return ""<i class=\""fa fa-times red\"" aria-hidden=\""true\""></i>"";
        }
        else
        {
            return ""<i class=\""fa fa-check\"" style=\""color:green\"" aria-hidden=\""true\""></i>"";
        }
    }

    function createDateFormat(cellValue, options, rowObject) {
        var createDateHtml = rowObject.CreateDate;
        return createDateHtml;
    }

    function eventSourceFormatter(cellValue, options, rowObject) {
        var icon;

        switch (rowObject.EventSource) {
            case ");

            
            #line 221 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             // Enum members are written as integers into the case labels, so the switch matches
             // only if the row's EventSource arrives as a number. JavaScript switch uses strict
             // comparison, so the string "3" would not match 3.
             Write((int)EventSource.CreateNewTicket);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 222 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.RemindAction);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 223 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.ReminderFired);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 224 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.EscalateAction);

            
            #line default
            #line hidden
// The four sources grouped above share the asterisk icon. Cases fall through until the first
// assignment.
WriteLiteral(":\r\n                icon = \"fa-asterisk\";\r\n                break;\r\n\r\n            case ");

            
            #line 227 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.MoveTicketToNextStage);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                icon = \"fa-repeat\";\r\n                break;\r\n\r\n            case ");

            
            #line 230 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.SetWorkflow);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                icon = \"fa-sitemap\";\r\n                break;\r\n\r\n            case ");

            
            #line 233 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.Edit_Entity);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 234 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.WaitForIt);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 235 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.NotifyRole);

            
            #line default
            #line hidden
// Edit, WaitForIt and NotifyRole share the pencil icon.
WriteLiteral(":\r\n                icon = \"fa-pencil\";\r\n                break;\r\n\r\n            case ");

            
            #line 238 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.Delet_Entity);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 239 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.Cancel);

            
            #line default
            #line hidden
WriteLiteral(":\r\n            case ");

            
            #line 240 "...\RequestorApplication\Views\AutomationEvents\Log.cshtml"
             Write((int)EventSource.CancelAll);

            
            #line default
            #line hidden
// Deletion and both cancel sources share the trash icon. The tooltip title is the row's
// EventSourceText, HTML-encoded before it is placed in the attribute.
WriteLiteral(":\r\n                icon = \"fa-trash-o\";\r\n                break;\r\n        }\r\n\r\n        return \'" +
"<i class=\"fa \' + icon + \'\" aria-hidden=\"true\" title=\"\' + htmlEncode(rowObject.Event" +
"SourceText) + \'\"></i>\'\r\n    }\r\n\r\n</script>");

        }
    }
}
#pragma warning restore 1591
