/*
 * Renders two HTML fragments for ticket pages: a hidden jQuery UI dialog with client script for
 * giving a batch of tickets a new submitter, and a table row with deadline date and time inputs
 * for a new-ticket form. The dialog is filled by OpenChangeSubmitterDialog, which posts the given
 * ticket ids to /Tickets/CheckBulkTicketsRight and lists each returned ticket, marking only those
 * with HasRight as eligible. The Change button then sends the eligible ids and the submitter
 * picked in a select2 box, fed by /Account/UsersForSelect2Ajax, to /Tickets/BulkChangeSubmitters
 * and navigates to the ticket list on success. The deadline row binds to a NewTicketModel and
 * shows its validation messages under the two inputs.
 */
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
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
    
    #line 4 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    using System.Web.Script.Serialization;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// The dynamic model is never read; the view uses only resource strings and URL helpers. The
    /// hosting page must supply the script names used below but not defined here: RQ_URL,
    /// OnAjaxBegin, OnAjaxComplete and the two formatUsersForSelect2Ajax functions.
    /// </summary>
    public class _Page_Views_Tickets__Tickets_ChangeSubmitter_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Tickets__Tickets_ChangeSubmitter_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws
        /// InvalidCastException if the instance is of another type. Neither view reads this
        /// property.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// The element ids written here (dialog-changeSubmitter, ddlChangeSubmitterKey,
        /// lbErrorChangeSubmitterKey, divTicketsToChangeSubmitter) are the same ids the script
        /// below looks up, so renaming one means changing both places.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<div");

WriteLiteral(" id=\"dialog-changeSubmitter\"");

// The localized caption goes into the title attribute because jQuery UI's dialog uses the
// element's title as its heading when no title option is passed, and none is passed below.
WriteAttribute("title", Tuple.Create(" title=\"", 32), Tuple.Create("\"", 104)
, Tuple.Create(Tuple.Create("", 40), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._Tickets_ChangeSubmitter.ChangeSubmitter
, 40), false)
);

// The hidden class keeps the content out of the page until dialog() takes the element over.
WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p>\r\n");

WriteLiteral("        ");

            
            #line 103 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
   // Write HTML-encodes the resource text, unlike the Html.Raw calls inside the script.
   Write(LocalResources.Tickets._Tickets_ChangeSubmitter.SubmitterWillBeChangedIfYouHaveRights);

            
            #line default
            #line hidden
// The select starts with no options; select2 loads them over AJAX, so val() stays null until a
// user is picked.
WriteLiteral("\r\n    </p>\r\n    <p>\r\n        <select");

WriteLiteral(" id=\"ddlChangeSubmitterKey\"");

WriteLiteral(" style=\"min-width: 200px;\"");

WriteLiteral("></select><br />\r\n        <span");

WriteLiteral(" id=\"lbErrorChangeSubmitterKey\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 107 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                                                               // This error span stays hidden until the Change
                                                               // handler finds no submitter selected.
                                                               Write(LocalResources.Tickets._Tickets_ChangeSubmitter.SelectSubmitterOfTickets);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </p>\r\n    <p>\r\n        <div");

WriteLiteral(" id=\"divTicketsToChangeSubmitter\"");

WriteLiteral(" style=\"padding: 10px; min-height: 100px; max-height: 300px; overflow: auto;\"");

WriteLiteral(" class=\"control-round-box\"");

// Each ticket row is a child div of this box; only children carrying data-ticket-id are collected
// when Change is pressed.
WriteLiteral(">\r\n        </div>\r\n    </p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// autoOpen false keeps the dialog closed until OpenChangeSubmitterDialog opens it, and modal
// blocks the page behind it.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-changeSubmitter\").dialo" +
"g({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width" +
": \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            button" +
"s: {\r\n                \"");

            
            #line 134 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                   // Html.Raw writes the label unencoded because it becomes the JavaScript key
                   // naming the first button, which the enable/disable code later finds by
                   // position as button:nth-child(1).
                   Write(Html.Raw(GlobalResources.Global.Change));

            
            #line default
            #line hidden
// Ids are read from the rows at click time, so only tickets the rights check allowed are sent:
// with three rows of which two have HasRight, ticketIds has length 2. With no submitter the error
// span is shown; with a submitter but no ids nothing happens and the dialog stays open.
WriteLiteral("\": function () {\r\n                    $(\'#lbErrorChangeSubmitterKey\').hide();\r\n " +
"                   var submitterKey = $(\'#ddlChangeSubmitterKey\').val();\r\n     " +
"               var ticketIds = [];\r\n\r\n                    $(\'#divTicketsToChangeSu" +
"bmitter > div[data-ticket-id]\').each(function () { ticketIds.push($(this).data" +
"(\'ticket-id\')); });\r\n                    var isSelectionValid = ticketIds.length >" +
" 0;\r\n\r\n                    if (submitterKey != null) {\r\n                        " +
"if (isSelectionValid) {\r\n\r\n                            OnAjaxBegin(\'");

            
            #line 146 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                                   Write(LocalResources.Tickets._Tickets_ChangeSubmitter.ChangingSubmittersWait);

            
            #line default
            #line hidden
// jQuery serialises the ticketIds array as repeated ticketIds[] form fields, since $.post uses
// non-traditional parameter encoding by default.
WriteLiteral("\');\r\n\r\n                            $.post(\r\n                                RQ_URL" +
" + \"/Tickets/BulkChangeSubmitters\",\r\n                                {\r\n       " +
"                             submitterKey: submitterKey,\r\n                         " +
"           ticketIds: ticketIds,\r\n                                },\r\n              " +
"                  function () {\r\n                                    window.location" +
" = \'");

            
            #line 156 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                                                          // Url.Action resolves the ticket list address on the
                                                          // server; a successful post replaces the whole page
                                                          // with it instead of updating the dialog.
                                                          Write(Url.Action("List", "Tickets"));

            
            #line default
            #line hidden
// Only the failure path calls OnAjaxComplete to undo the OnAjaxBegin wait state and shows the
// server's response text; on success the page is leaving, so the always callback does nothing.
WriteLiteral("\';\r\n                                },\r\n                                \"json" +
"\"\r\n                                )\r\n                                .fail(func" +
"tion (error) { OnAjaxComplete(); alert(error.responseText); })\r\n               " +
"                 .done(function () { })\r\n                                .always(f" +
"unction () { /*OnAjaxComplete();*/ /*bude presmerovano*/ });\r\n                " +
"        }\r\n                    }\r\n                    else {\r\n                " +
"        $(\'#lbErrorChangeSubmitterKey\').show();\r\n                    }\r\n         " +
"       },\r\n                \'");

            
            #line 168 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                 // Cancel only closes the dialog; the selected submitter is kept, and the rows are
                 // kept until the next OpenChangeSubmitterDialog call removes them.
                 Write(Html.Raw(GlobalResources.Global.Cancel));

            
            #line default
            #line hidden
WriteLiteral("\': function () {\r\n                    $(this).dialog(\"close\");\r\n              " +
"  }\r\n            }\r\n        });\r\n\r\n        $(\"#ddlChangeSubmitterKey\").select2({\r\n" +
"            minimumInputLength: 0,\r\n            placeholder: \"");

            
            #line 175 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                     Write(Html.Raw(LocalResources.Tickets._Tickets_ChangeSubmitter.SelectSubmitter));

            
            #line default
            #line hidden
// Each request asks for 10 users matching the typed term, active only, across end users, smart
// users and operators, with emails, and waits 250 ms after typing stops. processResults stores the
// server's PageNum and sets more to PageNum*PageSize < Total: page 2, size 10, total 25 gives 20 <
// 25, so scrolling loads page 3, where 30 < 25 ends loading. escapeMarkup returns markup
// unchanged, so the template functions' HTML is inserted as is. OpenChangeSubmitterDialog first
// removes earlier rows; with null or empty ids it stops there without opening.
WriteLiteral("\",\r\n            width: \"100%\",\r\n            ajax: {\r\n                url: R" +
"Q_URL + \'/Account/UsersForSelect2Ajax\',\r\n                type: \"POST\",\r\n           " +
"     dataType: \'json\',\r\n                delay: 250,\r\n                data: function" +
" (params) {\r\n                    return {\r\n                        pageSize: 10,\r" +
"\n                        pageNum: params.page || 1,\r\n                        term:" +
" params.term,\r\n                        activeOnly: true,\r\n                       " +
" includeEndUsers: true,\r\n                        includeSmartUsers: true,\r\n      " +
"                  includeOperators: true,\r\n                        showEmail: true" +
",\r\n                    };\r\n                },\r\n                processResults: fu" +
"nction (data, params) {\r\n                    params.page = data.PageNum;\r\n\r\n     " +
"               return {\r\n                        results: data.Results,\r\n          " +
"              pagination: {\r\n                            more: (data.PageNum * dat" +
"a.PageSize) < data.Total\r\n                        }\r\n                    };\r\n  " +
"              },\r\n                cache: true,\r\n            },\r\n            escap" +
"eMarkup: function (markup) { return markup; },\r\n            templateResult: form" +
"atUsersForSelect2AjaxData,\r\n            templateSelection: formatUsersForSelect2A" +
"jaxElement,\r\n        });\r\n    }); //end document ready\r\n\r\n    function OpenChang" +
"eSubmitterDialog(ticketIds) {\r\n\r\n        $(\'#divTicketsToChangeSubmitter > div" +
"\').remove();\r\n\r\n        if (ticketIds != null && ticketIds.length > 0) { //prese" +
"lected\r\n\r\n            $(\'#divTicketsToChangeSubmitter\').addClass(\'loading-32\')" +
";\r\n            $(\"#dialog-changeSubmitter\").dialog(\'open\');\r\n\r\n            $.post" +
"(\r\n                RQ_URL + \"/Tickets/CheckBulkTicketsRight\",\r\n                {" +
"\r\n                    ticketIds: ticketIds,\r\n                    action: \'");

            
            #line 218 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                        // The action is written as the string form of
                        // BulkTicketsAction.ChangeSubmitter, telling the server which bulk right
                        // to check.
                        Write(RequestorWebMVC.Models.BulkTicketsAction.ChangeSubmitter);

            
            #line default
            #line hidden
// The response is used as a list of tickets with Id, TicketREF, Subject and HasRight; each becomes
// one row titled "[TicketREF] Subject".
WriteLiteral("\'\r\n                },\r\n                function (data) {\r\n                    $" +
"(data).each(function () {\r\n                        var ticketId = this.Id;\r\n   " +
"                     var title = \'[\' + this.TicketREF + \'] \' + this.Subject;\r\n   " +
"                     var willchangesubmitter = this.HasRight ? \'");

            
            #line 223 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                                                                                           // Both localized notes are HTML-encoded by Write and
                                                                                           // one is picked per ticket by HasRight.
                                                                                           Write(LocalResources.Tickets._Tickets_ChangeSubmitter.submitterWillBeChanged);

            
            #line default
            #line hidden
WriteLiteral("\' : \'");

            
            #line 223 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
                                                                                                                                                                                              Write(LocalResources.Tickets._Tickets_ChangeSubmitter.submitterWillNotBeChanged);

            
            #line default
            #line hidden
// The title goes in through text(), and only rows with HasRight get data-ticket-id, with a green
// or red note. When no row has an id the Change button is disabled so nothing can be posted;
// otherwise it is re-enabled, because the state persists from an earlier opening. Closing and
// reopening recenters the dialog after the rows change its height. The always callback removes the
// loading-32 spinner whether the post succeeded or failed.
WriteLiteral("\';\r\n\r\n                        var row = $(\'<div></div>\').text(title + \' \');\r\n" +
"                        if (this.HasRight) { row.attr(\'data-ticket-id\', ticketId); }\r\n" +
"                        row.append($(\'<small></small>\').css(\'color\', this.HasRight ? \'green\' : \'red\').html(\'<em>(\' + willchangesubmitter + \')</em>\'));\r\n" +
"                        $(\'#divTicketsToChangeSubmitter\').append(row);\r\n                    });\r\n\r\n         " +
"           if ($(\'#divTicketsToChangeSubmitter > div[data-ticket-id]\').length == " +
"0) {\r\n                        $(\'.ui-dialog[aria-describedby=\"dialog-changeSubmi" +
"tter\"] button:nth-child(1)\').button(\'disable\');\r\n                    } else {\r" +
"\n                        $(\'.ui-dialog[aria-describedby=\"dialog-changeSubmitter\"" +
"] button:nth-child(1)\').button(\'enable\');\r\n                    }\r\n\r\n             " +
"       $(\"#dialog-changeSubmitter\").dialog(\'close\');\r\n                    $(\"#di" +
"alog-changeSubmitter\").dialog(\'open\'); //recenter\r\n                },\r\n        " +
"        \"json\"\r\n                )\r\n                .fail(function (error) { aler" +
"t(error.responseText); })\r\n                .done(function () { })\r\n              " +
"  .always(function () {\r\n                    $(\'#divTicketsToChangeSubmitter\').re" +
"moveClass(\'loading-32\');\r\n                });\r\n\r\n        }\r\n\r\n    }\r\n\r\n\r\n\r\n</scr" +
"ipt>\r\n\r\n\r\n\r\n");

        }
    }
}
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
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
    
    #line 9 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    using System.Web.Script.Serialization;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Tickets\_Tickets_ChangeSubmitter.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Renders a single table row, so the including view must place it inside a table.
    /// </summary>
    public class _Page_Views_Tickets__NewTicketDeadline_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketModel>
    {
        public _Page_Views_Tickets__NewTicketDeadline_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes a header cell with the localized deadline label, a cell with both inputs and
        /// their messages, and a third, empty cell.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<tr");

WriteLiteral(" id=\"new-ticket-deadline\"");

WriteLiteral(">\r\n\t<th");

WriteLiteral(" class=\"vertical-top-with-input\"");

WriteLiteral(">");

            
            #line 53 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
                        Write(Resources.Others.Deadline);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n\r\n\t<td>\r\n");

WriteLiteral("        ");

            
            #line 56 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
   // The "{0:d}" format writes DeadlineDate in the current culture's short date pattern. The
   // explicit id lets the datepicker script find the box, while the name stays DeadlineDate for
   // model binding; autocomplete off stops browser suggestions covering the picker.
   Write(Html.TextBoxFor(m => m.DeadlineDate, "{0:d}", new
   {
       id = "tbDeadlineDate",
       @class = "datepicker",
       autocomplete = "off"
   }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("        ");

            
            #line 60 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
   // "{0:HH:mm}" writes the time as 24-hour hours and minutes, so 2:05 PM appears as 14:05.
   Write(Html.TextBoxFor(m => m.DeadlineTime, "{0:HH:mm}", new
   {
       id = "tbDeadlineTime",
       @class = "timepicker",
       autocomplete = "off"
   }));

            
            #line default
            #line hidden
WriteLiteral("  \r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 67 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
       // Each ValidationMessageFor writes a span with that property's model-state errors, empty
       // when the value is valid; both sit in one valid-error div.
       Write(Html.ValidationMessageFor(m => m.DeadlineDate));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 68 "..\..\Views\Tickets\_NewTicketDeadline.cshtml"
       Write(Html.ValidationMessageFor(m => m.DeadlineTime));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n\r\n\t</td>\r\n\r\n    <td>\r\n    </td>\r\n</tr>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
