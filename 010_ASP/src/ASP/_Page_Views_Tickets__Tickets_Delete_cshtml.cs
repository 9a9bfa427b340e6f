/*
 * Renders a hidden modal dialog for deleting several tickets at once, along with its script.
 * OpenDeleteTicketsDialog clears any earlier content, opens the dialog with a loading style and
 * posts the ids with the Delete action to CheckBulkTicketsRight. The reply fills the list, and
 * only tickets the user may delete are tagged with data-ticket-id. The Delete button posts those
 * tagged ids to BulkDeleteTickets. On success the browser goes to the ticket list; on failure it
 * calls OnAjaxComplete and shows the server's response text.
 */
#pragma warning disable 1591
namespace ASP
{
    using System;
    using System.Web.Mvc;
    using RequestorWebMVC.Models;

    public class _Page_Views_Tickets__Tickets_Delete_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Tickets__Tickets_Delete_cshtml()
        {
        }

        /// <summary>
        /// Casts the request's application object to global_asax; the cast throws if the object is
        /// of any other type.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// The script written after the markup looks up the ids written here (dialog-deleteTickets,
        /// divTicketsToDelete, spanTicketsToDeleteRequired), so the two parts must keep matching
        /// ids.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<div");

WriteLiteral(" id=\"dialog-deleteTickets\"");

// The title attribute comes from a resource string, and jQuery UI uses it as the dialog caption.
WriteAttribute("title", Tuple.Create(" title=\"", 30), Tuple.Create("\"", 91)
            
            #line 6 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                , Tuple.Create(Tuple.Create("", 38), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._Tickets_Delete.DeleteTickets
            
            #line default
            #line hidden
, 38), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p>\r\n        <span>");

            
            #line 8 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
          Write(LocalResources.Tickets._Tickets.SelectedTickets);

            
            #line default
            #line hidden
WriteLiteral(":</span>\r\n    </p>\r\n    <p>\r\n        <div");

// Each listed ticket becomes a child div here. Only children carrying data-ticket-id are collected
// by the Delete button.
WriteLiteral(" id=\"divTicketsToDelete\"");

WriteLiteral(" style=\"padding: 10px; min-height: 100px; max-height: 300px; overflow: auto;\"");

WriteLiteral(" class=\"control-round-box\"");

WriteLiteral(">\r\n        </div>\r\n        <span");

// The required message is shown when the rights check leaves no deletable ticket or when Delete
// finds none. It is hidden when the dialog is reopened and when a valid delete starts.
WriteLiteral(" id=\"spanTicketsToDeleteRequired\"");

WriteLiteral(" class=\"hidden valid-error\"");

WriteLiteral(">");

            
            #line 11 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                                                                                    Write(LocalResources.Tickets._Tickets_Delete.NoTicketsToDelete);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </p>\r\n    <p");

WriteLiteral(" class=\"info\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral("></i> ");

            
            #line 13 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                               Write(LocalResources.Tickets._Tickets_Delete.Info);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-deleteTickets\").dialog({\r\n     " +
"       autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto\"," +
"\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: {" +
"\r\n                \"");

            
            #line 25 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
            // Delete is the first key in the buttons object, so it is the first button. The
            // button:nth-child(1) selector used after the rights check enables or disables this
            // button.
            Write(Html.Raw(GlobalResources.Global.Delete));

            
            #line default
            #line hidden
// Ids are read only from tagged divs. Example: four tickets are listed and one lacks the right, so
// three ids are posted. With zero ids, the message is shown and nothing is sent.
WriteLiteral("\": function () {\r\n\r\n                    var ticketIds = [];\r\n\r\n                    $" +
"(\'#divTicketsToDelete > div[data-ticket-id]\').each(function () { ticketIds.push(" +
"$(this).data(\'ticket-id\')); });\r\n\r\n                    var isSelectionValid = tick" +
"etIds.length > 0;\r\n\r\n                    if (isSelectionValid) {\r\n                  " +
"      $(\'#spanTicketsToDeleteRequired\').hide();\r\n\r\n                        OnAjaxBeg" +
"in(\'");

            
            #line 38 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                          Write(LocalResources.Tickets._Tickets_Delete.TicketsAreBeingDeleted);

            
            #line default
            #line hidden
// The success callback passed to $.post is empty. Navigation to the list happens in done, which
// runs only when the post succeeds.
WriteLiteral("\');\r\n\r\n                        $.post(\r\n                            RQ_URL + " +
"\"/Tickets/BulkDeleteTickets\",\r\n                            {\r\n                     " +
"           ticketIds: ticketIds,\r\n                            },\r\n               " +
"             function (data) {\r\n                            },\r\n                  " +
"          \"json\"\r\n                            )\r\n                            .fail(f" +
"unction (error) { OnAjaxComplete(); alert(error.responseText); })\r\n                " +
"            .done(function () { window.location = \'");

            
            #line 47 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                                                         Write(Url.Action("List", "Tickets"));

            
            #line default
            #line hidden
// The always handler leaves the busy state in place because the page is being left after success.
// The fail handler is the path that calls OnAjaxComplete.
WriteLiteral("\'; })\r\n                            .always(function () { /*OnAjaxComplete();*" +
"/ /*bude presmerovano*/ });\r\n                    }\r\n                    else {\r\n   " +
"                     $(\'#spanTicketsToDeleteRequired\').show();\r\n                  " +
"  }\r\n                },\r\n                \'");

            
            #line 52 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
            // Cancel only closes the dialog. The listed tickets are removed by the next
            // OpenDeleteTicketsDialog call.
            Write(Html.Raw(GlobalResources.Global.Cancel));

            
            #line default
            #line hidden
// Old list entries and the required message are cleared before anything else, so entries from an
// earlier opening are never posted. With null or empty ids the function does nothing further, and
// the dialog stays closed.
WriteLiteral("\': function () {\r\n                    $(this).dialog(\"close\");\r\n                }" +
"\r\n            }\r\n        });\r\n\r\n    }); //end document ready\r\n\r\n    function O" +
"penDeleteTicketsDialog(ticketIds) {\r\n\r\n        $(\'#divTicketsToDelete > div\').re" +
"move();\r\n        $(\'#spanTicketsToDeleteRequired\').hide();\r\n\r\n        if (ticketI" +
"ds != null && ticketIds.length > 0) { //preselected\r\n\r\n            $(\'#divTicket" +
"sToDelete\').addClass(\'loading-32\');\r\n            $(\"#dialog-deleteTickets\").dialo" +
"g(\'open\');\r\n\r\n            $.post(\r\n                RQ_URL + \"/Tickets/CheckBulk" +
"TicketsRight\",\r\n                {\r\n                    ticketIds: ticketIds,\r\n  " +
"                  action: \'");

            
            #line 73 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                         // The Delete action value tells CheckBulkTicketsRight which right to test
                         // for each ticket.
                         Write((BulkTicketsAction)BulkTicketsAction.Delete);

            
            #line default
            #line hidden
WriteLiteral("\'\r\n" +
"                },\r\n" +
"                function (data) {\r\n" +
"                    $(data).each(function () {\r\n" +
"                        var ticketId = this.Id;\r\n" +
"                        var title = \'[\' + this.TicketREF + \'] \' + this.Subject;\r\n" +
"                        var willbedeleted = this.HasRight ? \'");

            
            #line 78 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                                                        // Each item's text "[REF] Subject" is set through
                                                        // text(), so the subject is not parsed as HTML. Only
                                                        // items with HasRight get data-ticket-id, and their
                                                        // note is styled red; the notes of the other items
                                                        // have no style.
                                                        Write(LocalResources.Tickets._Tickets_Delete.willBeDeleted);

            
            #line default
            #line hidden
WriteLiteral("' : '");

            
            #line 78 "..\..\Views\Tickets\_Tickets_Delete.cshtml"
                                                                                                                     Write(LocalResources.Tickets._Tickets_Delete.willNotBeDeleted);

            
            #line default
            #line hidden
// When no div is tagged, the required message is shown and the Delete button is disabled;
// otherwise the button is enabled. Close then open recenters the resized dialog. The always
// handler removes the loading class after success or failure.
WriteLiteral("\';\r\n\r\n                        var $item = $(\'<div></div>\').text(title + \' \');\r\n" +
"                        if (this.HasRight) { $item.attr(\'data-ticket-id\', ticketId); }\r\n" +
"                        $item.append(\'<small\' + (this.HasRight ? \' style=\"color: red;\"\' : \'\') + \'><em>(\' + willbedeleted + \')</em></small>\');\r\n" +
"                        $(\'#divTicketsToDelete\').append($item);\r\n                    });\r\n\r\n                    if ($(\'#div" +
"TicketsToDelete > div[data-ticket-id]\').length == 0) {\r\n                        " +
"$(\'#spanTicketsToDeleteRequired\').show();\r\n\r\n                        $(\'.ui-dialog[" +
"aria-describedby=\"dialog-deleteTickets\"] button:nth-child(1)\').button(\'disable\');\r" +
"\n                    } else {\r\n                        $(\'.ui-dialog[aria-describ" +
"edby=\"dialog-deleteTickets\"] button:nth-child(1)\').button(\'enable\');\r\n             " +
"       }\r\n\r\n                    $(\"#dialog-deleteTickets\").dialog(\'close\');\r\n    " +
"                $(\"#dialog-deleteTickets\").dialog(\'open\'); //recenter\r\n           " +
"     },\r\n                \"json\"\r\n                )\r\n                .fail(function" +
" (error) { alert(error.responseText); })\r\n                .done(function () { })\r\n" +
"                .always(function () {\r\n                    $(\'#divTicketsToDelete" +
"\').removeClass(\'loading-32\');\r\n                });\r\n        }\r\n\r\n    }\r\n\r\n\r\n\r\n</scr" +
"ipt>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
