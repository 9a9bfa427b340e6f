/*
 * Renders the admin page for the SMTP send log. The page has a help box that states how many days
 * of history are kept, an empty jqGrid with a pager that loads its rows by POST from the
 * SmtpLogData action, and a hidden dialog for changing that number of days. Execute writes the
 * markup and then one inline script. The script sets up the grid columns, the filter toolbar and
 * the dialog, using localized labels, server options and the configured day count embedded at
 * render time. DaysToString picks the day word for the help text and is also rendered three times
 * into the script, for the client-side update after a save.
 */
namespace ASP
{
    #line 4 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
    
    #line default
    #line hidden
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Microsoft.CSharp.RuntimeBinder;
    
    #line 5 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI.HtmlControls;
    using global::RequestorWebMVC.Controllers;
    using global::RequestorWebMVC.Models;
    
    #line 1 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
    using Requestor.Application.Core.Config;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// The page is typed to SmtpLogModel, but the only model member it reads is SmtpServersSelect.
    /// The retention days come straight from RequestorConfig.loadedConfig, shared configuration
    /// rather than model data.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Areas_Admin_Views_SmtpServers_Log_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.SmtpLogModel>
    {
        
        #line hidden
        
        #line 101 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    
        /// <summary>
        /// Picks one of three localized day words by count: 1 gives day1, 2 to 4 give days234, and
        /// every other value gives days5more, including 0, negatives and anything above 4. For
        /// example, 3 gives days234 and 21 gives days5more, because only the whole number is
        /// tested, never its last digit.
        /// </summary>
        public string DaysToString(int number)
        {
            switch (number)
            {
                case 1:
                    return LocalResources.Administration.SmtpServers.Log.day1;
                case 2:
                case 3:
                case 4:
                    return LocalResources.Administration.SmtpServers.Log.days234;
                default:
                    return LocalResources.Administration.SmtpServers.Log.days5more;
            }
        }        
        #line default
        #line hidden
        
        public _Page_Areas_Admin_Views_SmtpServers_Log_cshtml()
        {
        }
        /// <summary>
        /// The cast throws InvalidCastException if the running application instance is not a
        /// RequestorWebMVC.global_asax.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in document order. The title, the layout and the head section are
        /// set first so the layout can render this body inside it, followed by the help box, the
        /// grid placeholders, the dialog and the script.
        /// </summary>
        public override void Execute()
        {
            
            #line 131 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
  
    // Both values are assigned before any output. The layout at this path wraps everything written
    // below.
    ViewBag.Title = GlobalResources.Global.Log;
    Layout = "~/Views/Shared/_Layout.cshtml";

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("\r\n");


// The head section writes only a line break, so nothing page-specific is added to the layout's
// head.
DefineSection("head", () => {

WriteLiteral("\r\n");


            
            #line 140 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
     
});

            
            #line default
            #line hidden
WriteLiteral("\r\n");


// The help sentence is built as RecordsOfLaunch, then a link with the day count and day word, then
// willbeDeletedAutomatically. An example is "… 30 <days5more> …".
WriteLiteral("<div");

WriteLiteral(" class=\"new-help-box right\"");

WriteLiteral(">\r\n    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n    <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 146 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
   Write(LocalResources.Administration.SmtpServers.Log.RecordsOfLaunch);

            
            #line default
            #line hidden
WriteLiteral(" <a");

// The script below looks up this id twice: a click on the link opens the retention dialog, and a
// successful save replaces the link's HTML with the new count and day word.
WriteLiteral(" id=\"aNumberOfDays\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 146 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                                                                                                                                  // The same config value is written here, again as
                                                                                                                                                                  // the dialog input's initial value, and again
                                                                                                                                                                  // through DaysToString. All three show the same
                                                                                                                                                                  // count when the page loads.
                                                                                                                                                                  Write(RequestorConfig.loadedConfig.ClearLogsSettings.SmtpHistoryDays);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 146 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                                                                                                                                                                                  Write(DaysToString(RequestorConfig.loadedConfig.ClearLogsSettings.SmtpHistoryDays));

            
            #line default
            #line hidden
WriteLiteral("</a>");

            
            #line 146 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                                                                                                                                                                                                                                                             Write(LocalResources.Administration.SmtpServers.Log.willbeDeletedAutomatically);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n\r\n<table");

// The grid and its pager start empty. The script turns them into a jqGrid and points the grid's
// pager option at this pager div's id.
WriteLiteral(" id=\"jqGridLogData\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridLogDataPager\"");

WriteLiteral("></div>\r\n\r\n<div");

// The hidden class keeps the form out of view until jQuery UI turns the div into a dialog with
// autoOpen false. After that, the dialog opens only from the day-count link.
WriteLiteral(" id=\"DialogSmtpLogHistoryDays\"");

WriteLiteral(" class=\"hidden form-horizontal\"");

// The dialog's title attribute gets the localized SentEmailsRecords text, and jQuery UI dialog
// uses that attribute as its title bar text.
WriteAttribute("title", Tuple.Create(" title=\"", 900), Tuple.Create("\"", 972)
, Tuple.Create(Tuple.Create("", 908), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.SmtpServers.Log.SentEmailsRecords
, 908), false)
);

WriteLiteral(">\r\n    <div>\r\n        <label");

WriteLiteral(" class=\"col-md-4 control-label\"");

WriteLiteral(" for=\"tbSmtpLogHistoryDays\"");

WriteLiteral(">");

            
            #line 151 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                                                                          Write(LocalResources.Administration.SmtpServers.Log.NumberOfDays);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"number\"");

// The min attribute is only a browser hint. The OK handler below repeats the checks for a
// non-number and for a value of zero or less, so the POST never sends those values.
WriteLiteral(" min=\"1\"");

WriteLiteral(" id=\"tbSmtpLogHistoryDays\"");

WriteLiteral(" class=\"form-control\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1248), Tuple.Create("\"", 1353)
, Tuple.Create(Tuple.Create("", 1256), Tuple.Create<System.Object, System.Int32>(RequestorConfig.loadedConfig.ClearLogsSettings.SmtpHistoryDays
, 1256), false)
);

WriteLiteral(" />\r\n            <div");

// The two error messages start hidden. The OK handler hides both on each click, then shows at most
// one of them, found by the isNotNumber or greaterThanZero class.
WriteLiteral(" class=\"valid-error isNotNumber hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 155 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
           Write(LocalResources.Administration.SmtpServers.Log.TheNumberOfDaysMustBeNumber);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"valid-error greaterThanZero hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 157 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
           Write(LocalResources.Administration.SmtpServers.Log.TheNumberOfDaysMustBeGreaterThanZero);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 159 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
           Write(LocalResources.Administration.SmtpServers.Log.AvailabilityOfLaunchRecords);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The "no information" message div is created hidden and later placed after the grid's parent.
// loadComplete switches between this div and the grid depending on the record count.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n\r\n        var emptyMsgLogDataDiv = $(\"<div sty" +
"le=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 171 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                   Write(LocalResources.Administration.SmtpServers.Log.ThereIsNoInformationInLog);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n        var smtpServersOptions = \'");

            
            #line 172 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                             // The server select options are written inside single quotes as the
                             // search value of the SMTP server column. The selectBool string that
                             // follows uses the same "value:label;…" form, and its empty first
                             // value stands for the "All" choice.
                             Write(Model.SmtpServersSelect);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n        var selectBool = \":");

            
            #line 173 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                       Write(GlobalResources.Global.All);

            
            #line default
            #line hidden
WriteLiteral(";true:");

            
            #line 173 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                   Write(GlobalResources.Global.yes);

            
            #line default
            #line hidden
WriteLiteral(";false:");

            
            #line 173 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                                                                                         Write(GlobalResources.Global.no);

            
            #line default
            #line hidden
WriteLiteral("\";\r\n\r\n        $(\"#jqGridLogData\").jqGrid({\r\n            url: \'");

            
            #line 175 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
             // The grid posts to the SmtpLogData action of the current controller. That action
             // must return JSON that jqGrid can read for the columns named below.
             Write(Url.Action("SmtpLogData"));

            
            #line default
            #line hidden
// Where a column has both a name and an index, cells show the name field while sorting and
// filtering use the index. So the date column shows CreatedDate but sorts by CreatedUtc, and the
// server column shows SmtpServerName but filters by SmtpServerId with "eq".
WriteLiteral("\',\r\n            mtype: \"POST\",\r\n            styleUI: \'Bootstrap\',\r\n            dat" +
"atype: \"json\",\r\n            colModel: [\r\n                { label: \'");

            
            #line 179 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.Date);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'CreatedDate\', index: \'CreatedUtc\', width: 21, search: false },\r\n         " +
"       { label: \'");

            
            #line 180 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.SmtpServer);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'SmtpServerName\', index: \'SmtpServerId\', width: 25, formatter: formatSmt" +
"pServer, search: true, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: s" +
"mtpServersOptions } },\r\n                { label: \'");

            
            #line 181 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.From);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'From\', width: 25, search: true },\r\n                { label: \'");

            
            #line 182 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.To);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'ToAddresses\', width: 35, search: true },\r\n                { label: \'");

            
            #line 183 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.Subject);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Subject\', width: 45, search: true },\r\n                { label: \'");

            
            #line 184 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.Sent);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Sent\', width: 13, formatter: formatSent, search: true, stype: \'select\', " +
"searchoptions: { sopt: [\'eq\'], value: selectBool }, align: \'center\' },\r\n        " +
"        { label: \'");

            
            #line 185 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
                    Write(LocalResources.Administration.SmtpServers.Log.Error);

            
            #line default
            #line hidden
// The grid sorts by CreatedUtc descending, so the newest entries come first, with 20 rows per page
// by default. loadComplete hides the grid and shows the message div when a load returns zero
// records. The filter toolbar sends its filters as one string (stringResult), and text columns use
// "cn" (contains) unless a column fixes sopt to "eq".
WriteLiteral("\', name: \'Error\', width: 45, search: true },\r\n            ],\r\n            shrinkToF" +
"it: true,\r\n            autoencode: true,\r\n            sortname: \'CreatedUtc\',\r\n            sortorder: \"desc\",\r\n        " +
"    autowidth: true,\r\n            height: \'auto\',\r\n            width: \'auto\',\r\n         " +
"   rowNum: 20,\r\n            scrollOffset: 0,\r\n            rowList: [20, 50, 100],\r\n      " +
"      loadComplete: function (data) {\r\n                initBsTooltip();\r\n              " +
"  var ts = this;\r\n                if (ts.p.reccount === 0) {\r\n                    $(this)" +
".hide();\r\n                    emptyMsgLogDataDiv.show();\r\n                } else {\r\n   " +
"                 $(this).show();\r\n                    emptyMsgLogDataDiv.hide();\r\n         " +
"       }\r\n            },\r\n            loadError: function (jqXHR, textStatus, errorTh" +
"rown) {\r\n                alert(\'HTTP status code: \' + jqXHR.status + \'\\n\' +\r\n           " +
"         \'textStatus: \' + textStatus + \'\\n\' +\r\n                    \'errorThrown: \' + er" +
"rorThrown);\r\n            },\r\n            pager: \"#jqGridLogDataPager\",\r\n        });" +
"\r\n\r\n        emptyMsgLogDataDiv.insertAfter($(\"#jqGridLogData\").parent());\r\n\r\n     " +
"   $(\"#jqGridLogData\").filterToolbar({\r\n            autoSearch: true,\r\n            stri" +
"ngResult: true, //musi byt bud toto, nebo searchOperators, jinak se neposle vlastn" +
"ost filters\r\n            searchOnEnter: true,\r\n            defaultSearch: \"cn\",\r\n      " +
"      //searchOperators: true,\r\n        });\r\n\r\n        $(\"#DialogSmtpLogHistoryDays" +
"\").dialog({\r\n            autoOpen: false,\r\n            resizable: true,\r\n            " +
"width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons" +
": {\r\n");

WriteLiteral("                ");

            
            #line 218 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
           Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
// The checks run in order: a non-numeric value shows isNotNumber, and a value of zero or less
// shows greaterThanZero. Otherwise parseInt gives the number that is POSTed as JSON to
// SetSmtpLogHistoryDays, with the URL built from the global RQ_URL. For example, "2.5" passes
// isNumeric, parseInt turns it into 2, and 2 is saved. The link text, however, shows the raw input
// "2.5" with the day word for 2.
WriteLiteral(@": function () {
                    $("".isNotNumber"").hide();
                    $("".greaterThanZero"").hide();
                    if (!$.isNumeric($(""#tbSmtpLogHistoryDays"").val())) {
                        $("".isNotNumber"").show();
                    }
                    else if (parseInt($(""#tbSmtpLogHistoryDays"").val()) <= 0) {
                        $("".greaterThanZero"").show();
                    }
                    else {
                        var automationEvenDays = parseInt($(""#tbSmtpLogHistoryDays"").val());

                        $.ajax({
                            url: RQ_URL + ""/Admin/SmtpServers/SetSmtpLogHistoryDays"",
                            type: ""POST"",
                            data: JSON.stringify({
                                days: automationEvenDays
                            }),
                            dataType: ""json"",
                            contentType: ""application/json; charset=utf-8"",
                            success: function (g) {
                                switch (automationEvenDays) {
                                    case 1:
                                        $(""#aNumberOfDays"").html($(""#tbSmtpLogHistoryDays"").val() + "" ");

// The JavaScript switch copies DaysToString's groups (1, then 2–4, then the rest). Each branch
// embeds the word rendered on the server for a sample count of 1, 2 or 5. If the groups in
// DaysToString change, these cases must change with them.
Write(DaysToString(1));

WriteLiteral("\");\r\n                                        break;\r\n        " +
"                            case 2:\r\n                                    case 3:\r\n         " +
"                           case 4:\r\n                                        $(\"#aNumberO" +
"fDays\").html($(\"#tbSmtpLogHistoryDays\").val() + \" ");

Write(DaysToString(2));

WriteLiteral("\");\r\n                                        break;\r\n            " +
"                        default:\r\n                                        $(\"#aNumberOfD" +
"ays\").html($(\"#tbSmtpLogHistoryDays\").val() + \" ");

Write(DaysToString(5));

// Only a successful response closes the dialog. On error, the response text is shown in an alert
// and the dialog stays open with the entered value.
WriteLiteral("\");\r\n                                        break;\r\n                " +
"                }\r\n                                \r\n                                $" +
"(\"#DialogSmtpLogHistoryDays\").dialog(\"close\");\r\n                            },\r\n         " +
"                   error: function (error) { alert(error.responseText); },\r\n               " +
"             complete: function () {\r\n                            }\r\n                    " +
"    });\r\n                    }\r\n                },\r\n");

WriteLiteral("                ");

            
            #line 264 "..\..\Areas\Admin\Views\SmtpServers\Log.cshtml"
           // Cancel closes the dialog without resetting the input or hiding any shown error.
           // Reopening the dialog shows whatever was last typed.
           Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@": function () {
                    $(this).dialog(""close"");
                }
            }
        });

        $('#aNumberOfDays').click(function () {
            $(""#DialogSmtpLogHistoryDays"").dialog(""open"");
        });
        
    });


    function formatSent(cellValue, options, rowObject) {
        return '<i class=""fa fa-lg ' + (rowObject.Sent ? 'fa-check' : 'fa-times') + '"" aria-hidden=""true"" style=""color: ' + (rowObject.Sent ? '#4F9F4F' : '#990000;') + ';""></i>';
    }

    function formatSmtpServer(cellValue, options, rowObject) {
        if (rowObject.SmtpServerId != null) {
            return '<a href=""Edit/' + rowObject.SmtpServerId + '"">' + $.jgrid.htmlEncode(rowObject.SmtpServerName) + ' </a>';
        }
        else {
            return '-'; //smazane
        }
    }

</script>

");

        }
        
        #line default
        #line hidden
    }
}
#pragma warning restore 1591
