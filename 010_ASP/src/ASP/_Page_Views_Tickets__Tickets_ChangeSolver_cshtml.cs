/*
 * Renders a hidden modal dialog for moving several tickets to a new solver, along with the script
 * that runs it. Script elsewhere on the page calls OpenChangeSolverDialog with ticket ids. That
 * function clears the list, opens the dialog and posts the ids to CheckBulkTicketsRight. The reply
 * fills the list, and only tickets the user has the right to change are tagged with
 * data-ticket-id. The Change button sends those tagged ids and the solver picked in the select2
 * drop-down to BulkChangeSolvers, and on success the browser goes to the ticket list.
 */
#pragma warning disable 1591
namespace ASP
{
    using System;
    using System.Web.Mvc;
    using RequestorWebMVC.Models;

    public class _Page_Views_Tickets__Tickets_ChangeSolver_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Tickets__Tickets_ChangeSolver_cshtml()
        {
        }

        /// <summary>
        /// Casts the request's application object to the application's global_asax type; the cast
        /// throws if the object is of any other type.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the dialog markup first and the script block after it; the script's selectors
        /// depend on the ids written here (dialog-changeSolver, ddlChangeSolverKey,
        /// lbErrorChangeSolverKey, divTicketsToChangeSolver).
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<div");

WriteLiteral(" id=\"dialog-changeSolver\"");

// The title attribute comes from a resource string, and jQuery UI shows it as the dialog caption.
WriteAttribute("title", Tuple.Create(" title=\"", 29), Tuple.Create("\"", 95)
                , Tuple.Create(Tuple.Create("", 37), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._Tickets_ChangeSolver.ChangeSolver
, 37), false)
);

// The hidden class keeps the markup out of sight, and autoOpen false below keeps the dialog closed
// until OpenChangeSolverDialog opens it.
WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p>\r\n");

WriteLiteral("        ");

          Write(LocalResources.Tickets._Tickets_ChangeSolver.SolverWillBeChangedIfYouHaveRights);

WriteLiteral("\r\n    </p>\r\n    <p>\r\n        <select");

// This select starts empty and select2 fills it from UsersForSelect2Ajax. Its val() stays null
// until a user is picked, and that null is what the Change handler checks.
WriteLiteral(" id=\"ddlChangeSolverKey\"");

WriteLiteral("></select><br />\r\n        <span");

// The Change handler hides this message at the start of each click and shows it again only when no
// solver is selected.
WriteLiteral(" id=\"lbErrorChangeSolverKey\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

          Write(LocalResources.Tickets._Tickets_ChangeSolver.SelectSolverOfTickets);

WriteLiteral("</span>\r\n    </p>\r\n    <p>\r\n        <div");

// Holds one div per ticket returned by the rights check, and only divs carrying data-ticket-id are
// sent on Change. The 300px maximum height with overflow scrolling keeps a long list inside the
// dialog.
WriteLiteral(" id=\"divTicketsToChangeSolver\"");

WriteLiteral(" style=\"padding: 10px; min-height: 100px; max-height: 300px; overflow: auto;\"");

WriteLiteral(" class=\"control-round-box\"");

WriteLiteral(">\r\n        </div>\r\n    </p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n" +
"        $(\"#dialog-changeSolver\").dialog({\r\n" +
"            autoOpen: false,\r\n" +
"            resizable: false,\r\n" +
"            width: \"auto\",\r\n" +
"            height: \"auto\",\r\n" +
"            modal: true,\r\n" +
"            buttons: {\r\n" +
"                \"");

            Write(Html.Raw(GlobalResources.Global.Change));

// The solver check comes first, and the ticket check is nested inside it. When a solver is chosen
// but no ticket is tagged, nothing is posted and no message appears. Example: three tickets are
// listed and two carry data-ticket-id, so ticketIds holds those two ids and the post goes ahead.
WriteLiteral("\": function () {\r\n" +
"                    $(\'#lbErrorChangeSolverKey\').hide();\r\n" +
"                    var solverKey = $(\'#ddlChangeSolverKey\').val();\r\n" +
"                    var ticketIds = [];\r\n" +
"\r\n" +
"                    $(\'#divTicketsToChangeSolver > div[data-ticket-id]\').each(function () { ticketIds.push($(this).data(\'ticket-id\')); });\r\n" +
"                    var isSelectionValid = ticketIds.length > 0;\r\n" +
"\r\n" +
"                    if (solverKey != null) {\r\n" +
"                        if (isSelectionValid) {\r\n" +
"\r\n" +
"                            OnAjaxBegin(\'");

          Write(LocalResources.Tickets._Tickets_ChangeSolver.ChangingSolversWait);

WriteLiteral("\');\r\n" +
"\r\n" +
"                            $.post(\r\n" +
"                                RQ_URL + \"/Tickets/BulkChangeSolvers\",\r\n" +
"                                {\r\n" +
"                                    solverKey: solverKey,\r\n" +
"                                    ticketIds: ticketIds,\r\n" +
"                                },\r\n" +
"                                function () {\r\n" +
"                                    window.location = \'");

          // The success callback navigates to the List action URL, which is built on the server
          // while the page renders. OnAjaxComplete runs only in the fail handler, because on
          // success the page is left.
          Write(Url.Action("List", "Tickets"));

WriteLiteral("\';\r\n" +
"                                },\r\n" +
"                                \"json\"\r\n" +
"                                )\r\n" +
"                                .fail(function (error) { OnAjaxComplete(); alert(error.responseText); })\r\n" +
"                                .done(function () { })\r\n" +
"                                .always(function () { /*OnAjaxComplete();*/ /*bude presmerovano*/ });\r\n" +
"                        }\r\n" +
"                    }\r\n" +
"                    else {\r\n" +
"                        $(\'#lbErrorChangeSolverKey\').show();\r\n" +
"                    }\r\n" +
"                },\r\n" +
"                \'");

            // Cancel only closes the dialog. The listed tickets stay until the next
            // OpenChangeSolverDialog call removes them.
            Write(Html.Raw(GlobalResources.Global.Cancel));

WriteLiteral("\': function () {\r\n" +
"                    $(this).dialog(\"close\");\r\n" +
"                }\r\n" +
"            }\r\n" +
"        });\r\n" +
"\r\n" +
"        $(\"#ddlChangeSolverKey\").select2({\r\n" +
"            minimumInputLength: 0,\r\n" +
"            placeholder: \"");

          // select2 asks for pages of 10 active operators with email shown. processResults stores
          // the server's PageNum in params.page and sets more while PageNum * PageSize is below
          // Total. Example: PageNum 2, PageSize 10 and Total 25 give 20 < 25, so scrolling loads
          // page 3; that page gives 30, which is not below 25, so paging stops. escapeMarkup
          // returns its input unchanged, so the HTML built by the two format functions is inserted
          // as given.
          Write(Html.Raw(LocalResources.Tickets._Tickets_ChangeSolver.SelectSolver));

WriteLiteral("\",\r\n" +
"            width: \"100%\",\r\n" +
"            ajax: {\r\n" +
"                url: RQ_URL + \'/Account/UsersForSelect2Ajax\',\r\n" +
"                type: \"POST\",\r\n" +
"                dataType: \'json\',\r\n" +
"                delay: 250,\r\n" +
"                data: function (params) {\r\n" +
"                    return {\r\n" +
"                        pageSize: 10,\r\n" +
"                        pageNum: params.page || 1,\r\n" +
"                        term: params.term,\r\n" +
"                        activeOnly: true,\r\n" +
"                        includeEndUsers: false,\r\n" +
"                        includeSmartUsers: false,\r\n" +
"                        includeOperators: true,\r\n" +
"                        showEmail: true,\r\n" +
"                    };\r\n" +
"                },\r\n" +
"                processResults: function (data, params) {\r\n" +
"                    params.page = data.PageNum;\r\n" +
"\r\n" +
"                    return {\r\n" +
"                        results: data.Results,\r\n" +
"                        pagination: {\r\n" +
"                            more: (data.PageNum * data.PageSize) < data.Total\r\n" +
"                        }\r\n" +
"                    };\r\n" +
"                },\r\n" +
"                cache: true,\r\n" +
"            },\r\n" +
"            escapeMarkup: function (markup) { return markup; },\r\n" +
"            templateResult: formatUsersForSelect2AjaxData,\r\n" +
"            templateSelection: formatUsersForSelect2AjaxElement,\r\n" +
"        });\r\n" +
"\r\n" +
"    }); //end document ready\r\n" +
"\r\n" +
"    function OpenChangeSolverDialog(ticketIds) {\r\n" +
"\r\n" +
"        $(\'#divTicketsToChangeSolver > div\').remove();\r\n" +
"\r\n" +
"        if (ticketIds != null && ticketIds.length > 0) { //preselected\r\n" +
"\r\n" +
"            $(\'#divTicketsToChangeSolver\').addClass(\'loading-32\');\r\n" +
"            $(\"#dialog-changeSolver\").dialog(\'open\');\r\n" +
"\r\n" +
"            $.post(\r\n" +
"                RQ_URL + \"/Tickets/CheckBulkTicketsRight\",\r\n" +
"                {\r\n" +
"                    ticketIds: ticketIds,\r\n" +
"                    action: \'");

                         // This action value tells CheckBulkTicketsRight which right to check for
                         // each ticket.
                         Write(BulkTicketsAction.ChangeSolver);

WriteLiteral("\'\r\n" +
"                },\r\n" +
"                function (data) {\r\n" +
"                    $(data).each(function () {\r\n" +
"                        var ticketId = this.Id;\r\n" +
"                        var title = \'[\' + this.TicketREF + \'] \' + this.Subject;\r\n" +
"                        var willchangesolver = this.HasRight ? \'");

                                                           // Each returned item (Id, TicketREF, Subject,
                                                           // HasRight) becomes a div with the text "[REF]
                                                           // Subject", set through text() so the subject is not
                                                           // parsed as HTML. Only items with HasRight get
                                                           // data-ticket-id, and a green or red note says
                                                           // whether the solver will change.
                                                           Write(LocalResources.Tickets._Tickets_ChangeSolver.solverWillBeChanged);

WriteLiteral("\' : \'");

                                                           Write(LocalResources.Tickets._Tickets_ChangeSolver.solverWillNotBeChanged);

// If no div is tagged, the first dialog button (Change) is disabled; otherwise it is enabled.
// Closing and reopening recenters the dialog for its new content size. The always handler removes
// the loading class whether the post succeeded or failed.
WriteLiteral("\';\r\n" +
"\r\n" +
"                        var $item = $(\'<div></div>\').text(title + \' \');\r\n" +
"                        if (this.HasRight) { $item.attr(\'data-ticket-id\', ticketId); }\r\n" +
"                        $item.append(\'<small style=\"color: \' + (this.HasRight ? \'green\' : \'red\') + \';\"><em>(\' + willchangesolver + \')</em></small>\');\r\n" +
"                        $(\'#divTicketsToChangeSolver\').append($item);\r\n" +
"                    });\r\n" +
"\r\n" +
"                    if ($(\'#divTicketsToChangeSolver > div[data-ticket-id]\').length == 0) {\r\n" +
"                        $(\'.ui-dialog[aria-describedby=\"dialog-changeSolver\"] button:nth-child(1)\').button(\'disable\');\r\n" +
"                    } else {\r\n" +
"                        $(\'.ui-dialog[aria-describedby=\"dialog-changeSolver\"] button:nth-child(1)\').button(\'enable\');\r\n" +
"                    }\r\n" +
"\r\n" +
"                    $(\"#dialog-changeSolver\").dialog(\'close\');\r\n" +
"                    $(\"#dialog-changeSolver\").dialog(\'open\'); //recenter\r\n" +
"                },\r\n" +
"                \"json\"\r\n" +
"                )\r\n" +
"                .fail(function (error) { alert(error.responseText); })\r\n" +
"                .done(function () { })\r\n" +
"                .always(function () {\r\n" +
"                    $(\'#divTicketsToChangeSolver\').removeClass(\'loading-32\');\r\n" +
"                });\r\n" +
"\r\n" +
"        }\r\n" +
"\r\n" +
"    }\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"</script>\r\n" +
"\r\n" +
"\r\n");

        }
    }
}
#pragma warning restore 1591
