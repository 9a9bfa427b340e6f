/*
 * Renders the split-ticket form used inside the dialog dialog-confirm-split-ticket, plus the
 * script that drives it. Radio buttons bound to TicketSplitOperation choose between splitting the
 * message into a new ticket, which needs a subject, and moving it to an existing ticket chosen
 * from a dropdown; only the matching panel is shown. The dialog buttons call SplitTicket, which
 * validates the subject, disables the buttons and posts the form values with the SignalR hub
 * connection id to /Tickets/SplitTicket. A successful JSON reply closes the dialog and loads a
 * ticket page; an unsuccessful one re-enables the buttons and shows the returned message.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web;
using System.Linq;
using RequestorWebMVC.Models.Extensions;

namespace ASP
{
    public class _Page_Views_Tickets__TicketView_SplitTicket_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SplitTicketModel>
    {
        public _Page_Views_Tickets__TicketView_SplitTicket_cshtml()
        {
        }
        /// <summary>
        /// Same cast of Context.ApplicationInstance to global_asax; it throws if the application
        /// object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// The radio change handlers in the script are bound as soon as the script runs, outside
        /// the ready handler, so the radio buttons must be written before the script, as they are
        /// here.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 1 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
// The ids are overridden to hiddenTicketId and hiddenMessageId because SplitTicket reads the
// values through those selectors.
Write(Html.HiddenFor(m => m.TicketId, new {id = "hiddenTicketId"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 2 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
Write(Html.HiddenFor(m => m.MessageId, new {id = "hiddenMessageId"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(" style=\"width: 800px;\"");

WriteLiteral(">\r\n    \r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-11\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"form-check\"");

WriteLiteral(">\r\n                ");


            
            #line 5 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
           // Both radio buttons are bound to TicketSplitOperation, so the one whose enum value
           // equals the model's value is rendered checked. The ready handler reads that state to
           // choose which panel to show first.
           Write(Html.RadioButtonFor(m => m.TicketSplitOperation, Requestor.Domain.Model.Enumerations.OperationTicketSplitEnum.SplitToNew, new {id= "rbSplitToNewTicket", @class= "form-check-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <label");

WriteLiteral(" class=\"form-check-label\"");

WriteLiteral(" for=\"rbSplitToNewTicket\"");

WriteLiteral(">\r\n                    ");

            
            #line 7 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
                Write(LocalResources.Tickets._TicketView_SplitTicket.SplitToNewTicket);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"form-check\"");

WriteLiteral(">\r\n                ");


            
            #line 10 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
           Write(Html.RadioButtonFor(m => m.TicketSplitOperation, Requestor.Domain.Model.Enumerations.OperationTicketSplitEnum.MoveToExisting, new { id = "rbMoveToExistingTicket", @class= "form-check-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <label");

WriteLiteral(" class=\"form-check-label\"");

WriteLiteral(" for=\"rbMoveToExistingTicket\"");

WriteLiteral(">\r\n                    ");

            
            #line 12 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
                Write(LocalResources.Tickets._TicketView_SplitTicket.MoveToExistingTicket);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </div>\r\n        </div>            \r\n    <" +
"/div>\r\n    <div");

WriteLiteral(" id=\"divSplitToNewTicket\"");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" for=\"tbSplitTicketSubject\"");

WriteLiteral(" class=\"col-md-1 control-label\"");

WriteLiteral(">");

            
            #line 16 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
                                                                        Write(LocalResources.Tickets._TicketView_Toolbar.Subject);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-11\"");

WriteLiteral(">\r\n            ");


            
            #line 18 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
       // The subject is checked only in the browser, and only in split-to-new mode: SplitTicket
       // shows tbSplitTicketSubjectError when the trimmed value is empty.
       Write(Html.TextBoxFor(m => m.Subject, new { id = "tbSplitTicketSubject", @class = "form-control required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"tbSplitTicketSubjectError\"");

WriteLiteral(">");

            
            #line 19 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
                                                                                                  Write(LocalResources.Tickets._TicketView_SplitTicket.SubjectRequired);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n        </div>\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" id=\"divMoveToExistingTicket\"");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-11\"");

WriteLiteral(">\r\n            ");


            
            #line 24 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
       // The selected value of this dropdown is posted as existingTicketId whichever mode is
       // chosen; Model.RelatedTicketIds is passed to the helper.
       Write(Html.DropDownTicket("ExistingTicket", null, new { id = "ExistingTicket", @class= "form-control" }, null, Model.RelatedTicketIds, null, 3));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-11 form-check\"");

WriteLiteral(">\r\n            ");


            
            #line 29 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
       // CheckBoxFor also writes a hidden false input, but the script posts the checkbox's checked
       // property directly as ticketRef, so only that boolean is sent.
       Write(Html.CheckBoxFor(m => m.TicketRef, new { id = "cbTicketRef", @class = "form-check-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <label");

WriteLiteral(" class=\"form-check-label\"");

WriteLiteral(" for=\"cbTicketRef\"");

WriteLiteral(">");

            
            #line 30 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
                                                                    Write(LocalResources.Tickets._TicketView_SplitTicket.TicketRef);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n    </div>\r\n\r\n    <div");

// Left empty on render; on an unsuccessful reply the script fills it with data.message and shows
// it.
WriteLiteral(" id=\"lbSplitTicketError\"");

WriteLiteral(" class=\"valid-error hidden col-md-offset-1 col-md-11 form-check\"");

WriteLiteral("></div>\r\n\r\n</form>\r\n    \r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The ready handler replaces the buttons of #dialog-confirm-split-ticket, so that element must
// already be a jQuery UI dialog when this runs, or the option call fails. It then focuses the
// subject box and shows the panel that matches the checked radio button.
WriteLiteral(">\r\n    // Prevent jQuery UI dialog from blocking focusin\r\n\r\n    $(document).ready(fu" +
"nction () {\r\n\r\n        $(\"#dialog-confirm-split-ticket\").dialog(\'option\', \'buttons\'," +
" {\r\n            \"");

            
            #line 42 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
           // The localized labels become keys of the buttons object, so each label is also the
           // button caption. Split calls SplitTicket(false) and SplitAndRedirect calls
           // SplitTicket(true). Html.Raw writes the text unencoded inside the double-quoted
           // JavaScript string.
           Write(Html.Raw(LocalResources.Tickets._TicketView_SplitTicket.Split));

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                SplitTicket(false);\r\n            },\r\n     " +
"       \"");

            
            #line 45 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
           Write(Html.Raw(LocalResources.Tickets._TicketView_SplitTicket.SplitAndRedirect));

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                SplitTicket(true);\r\n            },\r\n       " +
"     \"");

            
            #line 48 "..\..\Views\Tickets\_TicketView.SplitTicket.cshtml"
           Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// SetTicketSplitOperation(true) shows the subject panel and hides the dropdown panel, and false
// does the reverse; each radio change handler calls it only when its own button becomes checked.
// SplitTicket first hides both error labels so stale messages clear. It stops with the subject
// error when splitting to new with a blank or whitespace-only subject. Otherwise it disables every
// dialog button against double submission before posting. On success, redirect true opens the
// ticket given by data.ticketRef, while false reloads the original ticketId; location.replace adds
// no history entry. A transport failure shows responseText in an alert.
WriteLiteral("\": function () {\r\n                $(this).dialog(\"close\");\r\n            }\r\n    " +
"    });\r\n\r\n        $(\'#tbSplitTicketSubject\').focus();\r\n\r\n        if ($(\"#rbSplitToNew" +
"Ticket\").is(\":checked\")) {\r\n            SetTicketSplitOperation(true);\r\n        }\r\n " +
"       else {\r\n            SetTicketSplitOperation(false);\r\n        }\r\n    });\r\n\r\n  " +
"  $(\"#rbSplitToNewTicket\").change(function () {\r\n        if ($(this).is(\":checked\")) {" +
"\r\n            SetTicketSplitOperation(true);\r\n        }\r\n    });\r\n\r\n    $(\"#rbMoveTo" +
"ExistingTicket\").change(function () {\r\n        if ($(this).is(\":checked\")) {\r\n       " +
"     SetTicketSplitOperation(false);\r\n        }\r\n    });\r\n\r\n    function SetTicketSpli" +
"tOperation(value) {\r\n        $(\"#divSplitToNewTicket\").toggle(value);\r\n        $(\"#di" +
"vMoveToExistingTicket\").toggle(!value);\r\n    }\r\n\r\n    function SplitTicket(redirect)" +
" {\r\n        var subject = $(\'#tbSplitTicketSubject\').val();\r\n\r\n        $(\'#tbSplitTic" +
"ketSubjectError\').hide();\r\n        $(\'#lbSplitTicketError\').hide();\r\n\r\n        if ($" +
"(\"#rbSplitToNewTicket\").is(\":checked\") && !$.trim(subject)) {\r\n            $(\'#tbSplit" +
"TicketSubjectError\').show();\r\n        }\r\n        else {\r\n            OnAjaxBegin();\r" +
"\n            $(\"#dialog-confirm-split-ticket\").parent().find(\"button\").prop(\"disabled\", t" +
"rue).addClass(\"ui-state-disabled\");\r\n\r\n            var ticketId = $(\"#hiddenTicketId\")" +
".val();\r\n            var messageId = $(\"#hiddenMessageId\").val();\r\n            var subje" +
"ct = $(\'#tbSplitTicketSubject\').val();\r\n            var ticketRef = $(\'#cbTicketRef\').prop" +
"(\'checked\');\r\n\r\n            $.post(\r\n                RQ_URL + \'/Tickets/SplitTicket\',\r\n " +
"               {\r\n                    ticketId: ticketId,\r\n                    messageId:" +
" messageId,\r\n                    splitToNewTicket: $(\"#rbSplitToNewTicket\").is(\":checked" +
"\"),\r\n                    moveToExistingTicket: $(\"#rbMoveToExistingTicket\").is(\":checked" +
"\"),\r\n                    subject: subject,\r\n                    ticketRef: ticketRef,\r" +
"\n                    existingTicketId: $(\"#ExistingTicket\").val(),\r\n                    " +
"connectionId: $.connection.hub.id                \r\n                },\r\n               " +
" function (data) {\r\n                    OnAjaxComplete();\r\n\r\n                    if (data." +
"success) {\r\n                        $(\"#dialog-confirm-split-ticket\").dialog(\"close\");\r\n  " +
"                      if (redirect) window.location.replace(RQ_URL + \'/Tickets/Show/\' + d" +
"ata.ticketRef);\r\n                        else window.location.replace(RQ_URL + \'/Tickets/Show" +
"/\' + ticketId); // prenacist obsah\r\n                    }\r\n                    else {\r\n  " +
"                      $(\"#dialog-confirm-split-ticket\").parent().find(\"button\").prop(\"disab" +
"led\", false).removeClass(\"ui-state-disabled\");\r\n                        $(\'#lbSplitTicket" +
"Error\').text(data.message);\r\n                        $(\'#lbSplitTicketError\').show();\r\n   " +
"                 }\r\n                },\r\n                \"json\"\r\n            )\r\n      " +
"      .fail(function (error) { alert(error.responseText); })\r\n            .done(function" +
" () { })\r\n            .always(function () { OnAjaxComplete(); });            \r\n        } " +
"       \r\n    }\r\n</script>");

        }
    }
}
