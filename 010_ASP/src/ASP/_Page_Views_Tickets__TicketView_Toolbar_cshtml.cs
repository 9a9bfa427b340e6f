/*
 * Renders the ticket detail toolbar: button groups, dropdown menus, hidden dialogs and the scripts
 * that connect them to ticket endpoints under RQ_URL. Execute writes the markup in one pass, and
 * nearly every group is guarded by a model flag, so read-only viewers, plain users, operators,
 * administrators and managers each get a different toolbar. Most actions follow one path: a click
 * opens a dialog, a partial view is loaded into it, the choice is posted, and the page reloads or
 * navigates to show the result. The scripts share page globals such as ticketId, ticketREF and
 * ticketUrl, and the closing script binds its handlers whether or not the matching elements were
 * rendered.
 */
namespace ASP{
    using RequestorWebMVC;
    using System.Data;
    using System.Linq;
    using System.Web.WebPages;
    using System.Web.Mvc.Html;
    using System;

    using Requestor;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.DataTypes;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Core.Utils;
    
    
    
    
    /// <summary>
    /// Typed view page over TicketViewModel. Model, Model.TicketViewResult and its ticket must be
    /// non-null, because the first statement of Execute reads readOnlyAccess and later statements
    /// read ticket fields such as Closed, SubmitterKey and TicketType with no null checks.
    /// Collections read here (ticketMessages, Watchers, Satisfactions, Surveys, RelatedTickets,
    /// UserTicketRightBoxOrdersRestricted) are enumerated with LINQ or foreach, so they must also
    /// be non-null whenever their guarding branch is reached.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_Toolbar_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Toolbar_cshtml()
        {
        }
        /// <summary>
        /// Casts the current HttpContext's application object to global_asax. The cast is a direct
        /// one, not an as-cast, so if the running application object is of any other type, reading
        /// this property raises InvalidCastException instead of returning null.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole toolbar in one pass into the page output. WriteLiteral emits fixed
        /// markup and script text unchanged, Write HTML-encodes model values and resource strings
        /// unless they are wrapped in Html.Raw, and WriteAttribute assembles attributes from parts.
        /// The output has three parts in a fixed order: an optional read-only badge, a toolbar div
        /// whose editing controls appear only without read-only access, and a final script block
        /// written for every viewer that binds the client-side handlers for whatever was rendered.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 11 "..\..\Views\Tickets\_Toolbar.cshtml"
 // A viewer with read-only access gets an eye icon and a localized label in a div placed before
 // the toolbar. The same readOnlyAccess flag later suppresses the whole editing section, so this
 // badge and the editing groups are never written together on one page.
 if (Model.TicketViewResult.readOnlyAccess)
 { 
            
            #line default
            #line hidden
// The eye icon carries aria-hidden, so screen readers get only the localized ReadOnlyAccess text
// that follows it.
WriteLiteral("    <div");

WriteLiteral(" class=\"right margin-left\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-eye\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 13 "..\..\Views\Tickets\_Toolbar.cshtml"
                                 // Write HTML-encodes the resource text, so a translation
                                 // containing angle brackets or ampersands shows as text instead
                                 // of markup.
                                 Write(LocalResources.Tickets._TicketView_Toolbar.ReadOnlyAccess);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 14 "..\..\Views\Tickets\_Toolbar.cshtml"
 } 

            
            #line default
            #line hidden
// The toolbar div opens here. Its first button group, back and refresh, is written for every
// viewer, read-only or not; neither button has an onclick, because the closing script finds them
// by the ids btBackToTicketList and btRefreshTicket.
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"toolbar\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n        <button");

// type button keeps the back button from submitting ticketViewForm on its own; the closing script
// first writes an action value into a hidden field and only then submits the form.
WriteLiteral(" id=\"btBackToTicketList\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" data-toggle=\"tooltip\"");

// WriteAttribute builds the title from a prefix, a suffix and one value part. The false flag marks
// the resource string as non-literal, so it is HTML-encoded, and when a single value part is null
// the whole attribute is left out instead of being written empty. The data-toggle tooltip
// attribute just before it lets the page's tooltip setup show this title on hover.
WriteAttribute("title", Tuple.Create(" title=\"", 551), Tuple.Create("\"", 611)
            
            #line 18 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                       , Tuple.Create(Tuple.Create("", 559), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.BackToTicketList
            
            #line default
            #line hidden
, 559), false)
);

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-arrow-left\"");

WriteLiteral("></i>\r\n        </button>\r\n        <button");

// Refresh simply reloads the page in the closing script, which renders this toolbar again from the
// current model flags.
WriteLiteral(" id=\"btRefreshTicket\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 783), Tuple.Create("\"", 840)
            
            #line 21 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                 , Tuple.Create(Tuple.Create("", 791), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.RefreshTicket
            
            #line default
            #line hidden
, 791), false)
);

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fas fa-sync-alt\"");

WriteLiteral("></i>\r\n        </button>\r\n    </div>\r\n\r\n");

            
            #line 25 "..\..\Views\Tickets\_Toolbar.cshtml"
     // The reply group needs an open ticket plus at least one messaging right. Example: a closed
     // ticket shows no group even when all three rights are true, while an open ticket where only
     // CanAddPrivateMessage is true shows the group with just the comment button, since the inner
     // email test then fails.
     if (!Model.TicketViewResult.ticket.Closed && ((Model.UserCan.CanReplyViaOutboundEmail || Model.UserCan.CanAddPublicMessage) || Model.UserCan.CanAddPrivateMessage))
    { 
            
            #line default
            #line hidden
// The group div is written only when the outer test passes, so an empty btn-group never appears;
// each inner test decides which of the two buttons goes into it.
WriteLiteral("        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n");

            
            #line 27 "..\..\Views\Tickets\_Toolbar.cshtml"
 // Email reply button, shown only with CanReplyViaOutboundEmail. Its handler in the closing script
 // switches the new-message area to full mode if needed, scrolls to it and calls SwitchToEmail.
 if (Model.UserCan.CanReplyViaOutboundEmail)
 { 
            
            #line default
            #line hidden
// Unlike the icon-only buttons, the reply and comment buttons carry visible text and no tooltip,
// so their label is the localized resource written after the icon.
WriteLiteral("                <button");

WriteLiteral(" id=\"btEmailFocus\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-envelope-o\"");

WriteLiteral("></i> ");

            
            #line 29 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                          Write(LocalResources.Tickets._TicketView.Reply);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 30 "..\..\Views\Tickets\_Toolbar.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 32 "..\..\Views\Tickets\_Toolbar.cshtml"
 // Either the public or the private messaging right is enough for the comment button; which of the
 // two comment modes opens is left to SwitchToComment, called with the page-level privateMessage
 // value in the closing script.
 if (Model.UserCan.CanAddPublicMessage || Model.UserCan.CanAddPrivateMessage)
 { 
            
            #line default
            #line hidden
WriteLiteral("                <button");

WriteLiteral(" id=\"btReplyFocus\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-comment-o\"");

WriteLiteral("></i> ");

            
            #line 34 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                        Write(LocalResources.Tickets._TicketView.Comment);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 35 "..\..\Views\Tickets\_Toolbar.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");

            
            #line 37 "..\..\Views\Tickets\_Toolbar.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    ");

            
            #line 38 "..\..\Views\Tickets\_Toolbar.cshtml"
     // Operators get the sticky-note button whatever the ticket state or read-only access, because
     // this test sits outside the read-only block; the closing script calls AddNewStickyNote when
     // it is clicked.
     if (Model.loggedUser.IsOperator)
    { 
            
            #line default
            #line hidden
WriteLiteral("        <button");

WriteLiteral(" id=\"btAddStickyNote\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1858), Tuple.Create("\"", 1917)
            
            #line 40 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                            , Tuple.Create(Tuple.Create("", 1866), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.AddNote
            
            #line default
            #line hidden
, 1866), false)
);

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-sticky-note-o\"");

WriteLiteral("></i>\r\n        </button>\r\n");

            
            #line 42 "..\..\Views\Tickets\_Toolbar.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 44 "..\..\Views\Tickets\_Toolbar.cshtml"
     // The watch group appears for the submitter, the solver or the second-line escalation user,
     // compared by UserProviderKey, or for anyone already watching. A user who holds none of those
     // roles and does not watch the ticket gets no watch button at all, so starting to watch from
     // this toolbar is limited to those three roles.
     if (Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SubmitterKey
        || Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey
        || Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.Escalated2ndLineSupportKey
        || Model.TicketIsWatched) 
    { 
            
            #line default
            #line hidden
// The watch button sits alone in its own group so its width, which grows with the watcher count,
// does not shift the other groups' buttons together with it.
WriteLiteral("        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" id=\"btWatchTicket\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" data-start=\"");

            
            #line 48 "..\..\Views\Tickets\_Toolbar.cshtml"
                                // Writes the inverse of TicketIsWatched; a C# bool prints as True
                                // or False. The click handler posts this value as start, so a
                                // click on an unwatched ticket posts True to begin watching and a
                                // click on a watched ticket posts False to stop. jQuery's data()
                                // converts only lowercase true and false, so the capitalised text
                                // is posted as the string it was written as.
                                Write(!Model.TicketIsWatched);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-toggle=\"tooltip\"");

// The tooltip describes what a click will do: the stop-watching hint for a watched ticket and the
// start-watching hint otherwise, matching the value written into data-start.
WriteAttribute("title", Tuple.Create(" title=\"", 2485), Tuple.Create("\"", 2642)
            
            #line 48 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                 , Tuple.Create(Tuple.Create("", 2493), Tuple.Create<System.Object, System.Int32>(Model.TicketIsWatched? LocalResources.Tickets._TicketView_Toolbar.StopWatchingHint : LocalResources.Tickets._TicketView_Toolbar.StartWatchingHint
            
            #line default
            #line hidden
, 2493), false)
);

WriteLiteral(">\r\n                <i");

// The icon class is built from the literal part fa and a computed part with a leading space: a
// watched ticket gives fa fa-star and an unwatched one fa fa-star-o, so the filled star marks the
// watching state.
WriteAttribute("class", Tuple.Create(" class=\"", 2664), Tuple.Create("\"", 2725)
            
            #line 49 "..\..\Views\Tickets\_Toolbar.cshtml"
            , Tuple.Create(Tuple.Create("", 2672), Tuple.Create("fa", 2672), true)
, Tuple.Create(Tuple.Create(" ", 2674), Tuple.Create<System.Object, System.Int32>(Model.TicketIsWatched ? "fa-star" : "fa-star-o"
            
            #line default
            #line hidden
, 2675), false)
);

WriteLiteral("></i> (");

            
            #line 49 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                  // Shows the number of entries in
                                                                                  // TicketViewWatchersModel.Watchers in parentheses
                                                                                  // after the star, for example (3) for three
                                                                                  // watchers. The figure is fixed at render time and
                                                                                  // changes only because the watch handler reloads the
                                                                                  // page after posting.
                                                                                  Write(Model.TicketViewWatchersModel.Watchers.Count);

            
            #line default
            #line hidden
WriteLiteral(")\r\n            </button>\r\n        </div>\r\n");

            
            #line 51 "..\..\Views\Tickets\_Toolbar.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 53 "..\..\Views\Tickets\_Toolbar.cshtml"
    // Everything from here to the end of the toolbar div, forwarding, actions, change menus and
    // their dialogs, add, relations, share link, satisfaction, surveys, box settings, reminders
    // and spam, is written only for viewers without read-only access.
    if (!Model.TicketViewResult.readOnlyAccess)
    {
        
            
            #line default
            #line hidden
            
            #line 55 "..\..\Views\Tickets\_Toolbar.cshtml"
         // Email forwarding is offered only to operators, and only while the ticket is open; both
         // tests wrap the dropdown, its dialog and its script, so none of the forwarding ids exist
         // in the page otherwise.
         if (Model.loggedUser.IsOperator)
        {
            
            #line default
            #line hidden
            
            #line 57 "..\..\Views\Tickets\_Toolbar.cshtml"
             if (!Model.TicketViewResult.ticket.Closed)
            { 
            
            #line default
            #line hidden
// The forwarding controls form one btn-group so the toggle button and its menu stay positioned
// together.
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                    <button");

// dropdown-toggle together with data-toggle dropdown lets Bootstrap open the menu that follows;
// the forward links inside use javascript:void(0) hrefs, so a click stays on the page and only the
// handlers bound by id act on it.
WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-arrow-right\"");

WriteLiteral("></i> ");

            
            #line 60 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                        Write(LocalResources.Tickets._TicketView_Toolbar.ForwardEmail);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n                        <li><a");

// Each forwarding option is an anchor with a fixed id: aForwardEmailFirstMessage,
// aForwardEmailAllHistory and aForwardEmailAllHistoryIncludingPrivate; the script below binds a
// handler to each id and passes different arguments to ShowForwardEmailDialog.
WriteLiteral(" id=\"aForwardEmailFirstMessage\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-comment-o\"");

WriteLiteral("></i> <span>");

            
            #line 62 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                               Write(LocalResources.Tickets._TicketView_Toolbar.FirstMessage);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n                        <li><a");

WriteLiteral(" id=\"aForwardEmailAllHistory\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-comments-o\"");

WriteLiteral("></i> <span>");

            
            #line 63 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                               Write(LocalResources.Tickets._TicketView_Toolbar.WholeHistory);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 64 "..\..\Views\Tickets\_Toolbar.cshtml"
                         // The third forwarding option appears only when at least one entry in
                         // ticketMessages is a TicketUserMessage marked Private. OfType drops
                         // every other message kind before Any checks the flag, so only user
                         // messages count toward showing it.
                         if (Model.TicketViewResult.ticketMessages.Select(x => x.ticketMessage).OfType<TicketUserMessage>().Any(x => x.Private))
                        {
            
            #line default
            #line hidden
WriteLiteral("                        <li><a");

WriteLiteral(" id=\"aForwardEmailAllHistoryIncludingPrivate\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-comments\"");

WriteLiteral("></i> <span>");

            
            #line 65 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                      // The label comes from the
                                                                                                                                                                      // WholeHistoryIncludingPrivate resource and is
                                                                                                                                                                      // HTML-encoded by Write like the other two labels.
                                                                                                                                                                      Write(LocalResources.Tickets._TicketView_Toolbar.WholeHistoryIncludingPrivate);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 66 "..\..\Views\Tickets\_Toolbar.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </ul>\r\n                </div>\r\n");

// Hidden container on which the forward dialog is built. Its inner content div starts empty and is
// refilled by ShowForwardEmailDialog on every opening.
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-forward-email\"");

// The title written here is the ForwardEmail resource; ShowForwardEmailDialog replaces it through
// the dialog's title option on each opening, falling back to this same resource when no title is
// passed.
WriteAttribute("title", Tuple.Create(" title=\"", 4348), Tuple.Create("\"", 4412)
            
            #line 70 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                        , Tuple.Create(Tuple.Create("", 4356), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.ForwardEmail
            
            #line default
            #line hidden
, 4356), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"dialog-forward-email-content\"");

WriteLiteral(" style=\"min-width: 400px; min-height: 200px;\"");

WriteLiteral("></div>\r\n                </div>\r\n");

WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

// Creates the forward dialog once at document ready with autoOpen off, so the hidden div stays
// closed until a menu link calls ShowForwardEmailDialog. appendTo places the dialog inside
// ticketViewForm, so any inputs the loaded partial contains end up inside that form, and modal
// blocks the rest of the page while it is open.
WriteLiteral(">\r\n                    $(document).ready(function () {\r\n                        $(\"#dialog-forward-email\").dialog({\r\n                            autoOpen: false,\r\n                            resizable: false,\r\n                            appendTo: \"#ticketViewForm\",\r\n                            width: \"auto\",\r\n                            height: \"auto\",\r\n                            modal: true,\r\n                        });\r\n\r\n");

            
            #line 83 "..\..\Views\Tickets\_Toolbar.cshtml"
                         // The first-message link is bound only when a TicketUserMessage flagged
                         // FirstMessage exists. This test uses the same sequence and predicate as
                         // the First call below, so First finds a match and does not throw on an
                         // empty result.
                         if (Model.TicketViewResult.ticketMessages.Select(x => x.ticketMessage).OfType<TicketUserMessage>().Any(x => x.FirstMessage))
                        {
            
            #line default
            #line hidden
WriteLiteral("                            ");

WriteLiteral("\r\n                            $(\"#aForwardEmailFirstMessage\").click(function () {\r\n" +
"                            var title = \'");

            
            #line 86 "..\..\Views\Tickets\_Toolbar.cshtml"
                                     // The dialog title is the ForwardEmail resource, a spaced
                                     // hyphen, then the FirstMessage resource passed through
                                     // ToLowerFirstLetter. Html.Raw writes it into the
                                     // single-quoted JavaScript string without HTML encoding, so
                                     // the text is used exactly as the resources hold it.
                                     Write(Html.Raw(LocalResources.Tickets._TicketView_Toolbar.ForwardEmail + " - " + LocalResources.Tickets._TicketView_Toolbar.FirstMessage.ToLowerFirstLetter()));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n                                ShowForwardEmailDialog(");

            
            #line 87 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                  // Writes the Id of the first message flagged
                                                  // FirstMessage as a bare JavaScript argument; the
                                                  // call passes it as ticketMessageId with null for
                                                  // includePrivateMessages, so the partial is asked
                                                  // for that single message.
                                                  Write(Model.TicketViewResult.ticketMessages.Select(x => x.ticketMessage).OfType<TicketUserMessage>().First(x => x.FirstMessage).Id);

            
            #line default
            #line hidden
WriteLiteral(", null, title);\r\n                            });\r\n                            ");

WriteLiteral("\r\n");

            
            #line 90 "..\..\Views\Tickets\_Toolbar.cshtml"
                        }

            
            #line default
            #line hidden
// The three forwarding links differ only in the first two arguments: one message id with a null
// flag, null with false for the whole history, or null with true for the history including private
// messages. Each also builds its own title from the ForwardEmail resource and its option label.
WriteLiteral("\r\n                        $(\"#aForwardEmailAllHistory\").click(function () {\r\n            " +
"                var title = \'");

            
            #line 93 "..\..\Views\Tickets\_Toolbar.cshtml"
                                 Write(Html.Raw(LocalResources.Tickets._TicketView_Toolbar.ForwardEmail + " - " + LocalResources.Tickets._TicketView_Toolbar.WholeHistory.ToLowerFirstLetter()));

            
            #line default
            #line hidden
WriteLiteral(@"';
                            ShowForwardEmailDialog(null, false, title);
                        });

                        $(""#aForwardEmailAllHistoryIncludingPrivate"").click(function () {
                            var title = '");

            
            #line 97 "..\..\Views\Tickets\_Toolbar.cshtml"
                                     Write(Html.Raw(LocalResources.Tickets._TicketView_Toolbar.ForwardEmail + " - " + LocalResources.Tickets._TicketView_Toolbar.WholeHistoryIncludingPrivate.ToLowerFirstLetter()));

            
            #line default
            #line hidden
// Closes the ready handler and defines ShowForwardEmailDialog. It clears any buttons and opens the
// dialog, sets the title, empties the content, adds the loading-32 class and loads
// ForwardEmailPartial with ticketId, ticketMessageId and includePrivateMessages. When the request
// finishes the loading class is removed; a non-error status closes and reopens the auto-sized
// dialog so it is positioned around the loaded content, and an error shows the HTTP status code
// and text in an alert.
WriteLiteral(@"';
                            ShowForwardEmailDialog(null, true, title);
                        });
                    });

                    function ShowForwardEmailDialog(ticketMessageId, includePrivateMessages, title) {
                        $(""#dialog-forward-email"").dialog('option', 'buttons', {}).dialog('open');

                        if (title == null) {
                            title = '");

            
            #line 105 "..\..\Views\Tickets\_Toolbar.cshtml"
                               Write(Html.Raw(LocalResources.Tickets._TicketView_Toolbar.ForwardEmail));

            
            #line default
            #line hidden
WriteLiteral(@"';
                        }

                        $(""#dialog-forward-email"").dialog('option', 'title', title);

                        $(""#dialog-forward-email-content"").empty();
                        $(""#dialog-forward-email-content"").addClass('loading-32');

                        $(""#dialog-forward-email-content"").load(RQ_URL + ""/Tickets/ForwardEmailPartial"", { ticketId: ticketId, ticketMessageId: ticketMessageId, includePrivateMessages: includePrivateMessages }, function (response, status, xhr) {
                            $(""#dialog-forward-email-content"").removeClass('loading-32');

                            if (status != ""error"") {
                                $(""#dialog-forward-email"").dialog('close');
                                $(""#dialog-forward-email"").dialog('open'); //recenter
                            }
                            else {
                                alert(xhr.status + "" "" + xhr.statusText);
                            }
                        });
                    }
                </script>
");

            
            #line 131 "..\..\Views\Tickets\_Toolbar.cshtml"
            }
        }

            
            #line default
            #line hidden
// The Actions dropdown is written for every viewer without read-only access, operator or not. Its
// PDF export item has no condition of its own, so the menu always has at least that one entry.
WriteLiteral("            <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 135 "..\..\Views\Tickets\_Toolbar.cshtml"
               Write(LocalResources.Tickets._TicketView_Toolbar.Actions);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                </button>\r\n                <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n");

            
            #line 138 "..\..\Views\Tickets\_Toolbar.cshtml"
                          
            
            #line default
            #line hidden
            
            #line 139 "..\..\Views\Tickets\_Toolbar.cshtml"
                     // Merge is for operators only; the closing script binds btMerge to
                     // OpenMergeTicketsDialog with a one-element array holding this ticket's
                     // ticketId.
                     if (Model.loggedUser.IsOperator)
                    {
            
            #line default
            #line hidden
// List items in this menu use javascript:void(0) hrefs; their behaviour comes from handlers bound
// by id or class in the closing script, or from onclick attributes in the manager section.
WriteLiteral("                        <li><a");

WriteLiteral(" id=\"btMerge\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-compress fa-fw\"");

WriteLiteral("></i> <span>");

            
            #line 141 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                Write(LocalResources.Tickets._TicketView_Toolbar.Merge);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 142 "..\..\Views\Tickets\_Toolbar.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("           \r\n");

            
            #line 144 "..\..\Views\Tickets\_Toolbar.cshtml"
                     // Export to email needs an operator with a non-empty Email. That address is
                     // printed as the From value in the dialog below, and an operator without one
                     // gets neither the menu item nor the dialog markup.
                     if (Model.loggedUser.IsOperator && !String.IsNullOrEmpty(Model.loggedUser.Email))
                    {
            
            #line default
            #line hidden
WriteLiteral("                        <li>\r\n                            <a");

WriteLiteral(" class=\"send-to-email\"");

WriteLiteral(" href=\"javascript:void(0);\"");

// The link's title and the dialog's title both come from the SendEmail resource, while the visible
// menu text is ExportToEmail, so the hover text and the label can differ.
WriteAttribute("title", Tuple.Create(" title=\"", 8976), Tuple.Create("\"", 9037)
            
            #line 146 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                         , Tuple.Create(Tuple.Create("", 8984), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.SendEmail
            
            #line default
            #line hidden
, 8984), false)
);

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-envelope-o fa-fw\"");

WriteLiteral("></i> ");

            
            #line 147 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                         Write(LocalResources.Tickets._TicketView_Toolbar.ExportToEmail);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </a>\r\n\r\n                            <div");

// The send-to-email dialog markup is nested inside the list item, but the closing script turns it
// into a dialog appended to ticketViewForm. The 800 pixel table and textarea set its width, since
// the dialog is created with automatic width and height.
WriteLiteral(" id=\"dialog-send-to-email\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9265), Tuple.Create("\"", 9326)
            
            #line 150 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                       , Tuple.Create(Tuple.Create("", 9273), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.SendEmail
            
            #line default
            #line hidden
, 9273), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                                <table");

WriteLiteral(" class=\"body-form full-width\"");

WriteLiteral(" style=\"width: 800px;\"");

WriteLiteral(">\r\n                                    <tbody>\r\n                                        <tr>\r\n   " +
"                                         <th><label");

WriteLiteral(" for=\"Name\"");

WriteLiteral(">");

            
            #line 153 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                Write(LocalResources.Tickets._TicketView_Toolbar.From);

            
            #line default
            #line hidden
WriteLiteral("</label></th>\r\n                                            <td>");

            
            #line 154 "..\..\Views\Tickets\_Toolbar.cshtml"
                                           // From is display text only, not an input, and the Send
                                           // handler posts no sender value of its own.
                                           Write(Model.loggedUser.Email);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                                        </tr>\r\n                               " +
"         <tr>\r\n                                            <th");

WriteLiteral(" class=\"vertical-top-with-input\"");

WriteLiteral("><label");

WriteLiteral(" for=\"tbSendToEmailToAddresses\"");

WriteLiteral(">");

            
            #line 156 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                         Write(LocalResources.Tickets._TicketView_Toolbar.To);

            
            #line default
            #line hidden
WriteLiteral("</label></th>\r\n                                            <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                                                <input");

// The To field is plain text. The Send handler checks only that it is not blank after trimming
// before posting it as toAddresses; its placeholder text comes from the ToHint resource.
WriteLiteral(" id=\"tbSendToEmailToAddresses\"");

WriteLiteral(" type=\"text\"");

WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 10175), Tuple.Create("\"", 10239)
            
            #line 158 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                             , Tuple.Create(Tuple.Create("", 10189), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.ToHint
            
            #line default
            #line hidden
, 10189), false)
);

WriteLiteral(">\r\n                                                <div");

// Every error label starts hidden and is shown by the Send handler: lbSendToEmailToAddressesError
// for a blank To, tbSendToEmailSubjectError for a blank subject, and lbSendToEmailError further
// down for a message returned by SendToEmail.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"lbSendToEmailToAddressesError\"");

WriteLiteral(">");

            
            #line 159 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                Write(LocalResources.Tickets._TicketView_Toolbar.EmailAddressIsNotValid);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n                                            </td>\r\n                          " +
"              </tr>\r\n                                        <tr>\r\n                               " +
"             <th");

WriteLiteral(" class=\"vertical-top-with-input\"");

WriteLiteral("><label");

WriteLiteral(" for=\"Description\"");

WriteLiteral(">");

            
            #line 164 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                     Write(LocalResources.Tickets._TicketView_Toolbar.Subject);

            
            #line default
            #line hidden
WriteLiteral("</label></th>\r\n                                            <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                                                <input");

WriteLiteral(" id=\"tbSendToEmailSubject\"");

WriteLiteral(" type=\"text\"");

// Prefills the subject from the literal part Fwd: and the ticket subject joined by a space, so a
// ticket titled Printer down starts as Fwd: Printer down; the user can edit it before sending.
WriteAttribute("value", Tuple.Create(" value=\"", 10911), Tuple.Create("\"", 10962)
            
            #line 166 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                         , Tuple.Create(Tuple.Create("", 10919), Tuple.Create("Fwd:", 10919), true)
, Tuple.Create(Tuple.Create(" ", 10923), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.Subject
            
            #line default
            #line hidden
, 10924), false)
);

WriteLiteral(">\r\n                                                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"tbSendToEmailSubjectError\"");

WriteLiteral(">");

            
            #line 167 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                Write(LocalResources.Tickets._TicketView_Toolbar.EmailBodyRequired);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n                                            </td>\r\n                          " +
"              </tr>\r\n                                    </tbody>\r\n                               " +
" </table>\r\n\r\n                                <div");

// lbSendToEmailError has no text until a failed SendToEmail response supplies data.message for it.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"lbSendToEmailError\"");

WriteLiteral("></div>\r\n\r\n                                <textarea");

// tbSendToEmailBody is a plain textarea here; InitSendToEmailTinyMCE in the closing script
// attaches an editor to it, and both the load and send handlers reach that editor through
// tinyMCE.get with this id, so the id and those calls must match.
WriteLiteral(" id=\"tbSendToEmailBody\"");

WriteLiteral(" style=\"width: 800px; height: 300px;\"");

WriteLiteral("></textarea>\r\n                            </div>\r\n\r\n                        </li>\r\n");

            
            #line 177 "..\..\Views\Tickets\_Toolbar.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("            \r\n                    <li>\r\n                        <a");

// PDF export has no condition inside the Actions menu. Its click is delegated from ticketViewDiv
// in the closing script and sends the browser to ExportDetail with the ticket reference.
WriteLiteral(" id=\"btPdfExport\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-file-pdf-o fa-fw\"");

WriteLiteral("></i>\r\n                            <span>\r\n");

WriteLiteral("                                ");

            
            #line 183 "..\..\Views\Tickets\_Toolbar.cshtml"
                           Write(LocalResources.Tickets._TicketView_Toolbar.ExportPDF);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </span>\r\n                        </a>\r\n                " +
"    </li>\r\n            \r\n");

            
            #line 187 "..\..\Views\Tickets\_Toolbar.cshtml"
                     // canArchive and canUnarchive are separate model flags tested independently,
                     // so if both are true both items appear. The two items share the archive
                     // icon, the unarchive one greyed with silver, and call Archive(true) or
                     // Archive(false) from the closing script.
                     if (Model.canArchive)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aArchive\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-archive fa-fw\"");

WriteLiteral("></i> ");

            
            #line 188 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                     Write(LocalResources.Tickets._TicketView_Toolbar.Archive);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 188 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                          }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 189 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canUnarchive)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aUnarchive\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-archive fa-fw\"");

WriteLiteral(" style=\"color: silver;\"");

WriteLiteral("></i> ");

            
            #line 190 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                  Write(LocalResources.Tickets._TicketView_Toolbar.Unarchive);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 190 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 191 "..\..\Views\Tickets\_Toolbar.cshtml"
                     // The manager section opens for administrators on end-user tickets, or for
                     // any user whose provider key the ticket's IsManager accepts. Example: an
                     // administrator viewing a ticket of another type sees the section only when
                     // IsManager also returns true for them.
                     if ((Model.TicketViewResult.ticket.TicketType == TicketTypeEnum.EndUserTicket && Model.loggedUser.IsAdministrator) || Model.TicketViewResult.ticket.IsManager(Model.loggedUser.UserProviderKey))
                    {
            
            #line default
            #line hidden
// A separator and a dropdown-header item set the manager entries apart from the ordinary actions
// above; the header text is the Manager resource.
WriteLiteral("                        <li");

WriteLiteral(" role=\"separator\"");

WriteLiteral(" class=\"divider\"");

WriteLiteral("></li>\r\n");

WriteLiteral("                        <li");

WriteLiteral(" class=\"dropdown-header\"");

WriteLiteral(">");

            
            #line 193 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                   Write(LocalResources.Tickets._TicketView.Manager);

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");

            
            #line 194 "..\..\Views\Tickets\_Toolbar.cshtml"
                             // Closing is offered only for tickets that are not end-user tickets
                             // and are still open, so an administrator who reaches this section
                             // through an end-user ticket sees only the delete item.
                             if (Model.TicketViewResult.ticket.TicketType != TicketTypeEnum.EndUserTicket && !Model.TicketViewResult.ticket.Closed)
                            {
            
            #line default
            #line hidden
WriteLiteral("                            <li>\r\n                                <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" onclick=\"CloseTicket();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times fa-fw\"");

WriteLiteral("></i> ");

            
            #line 196 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                             // The close link calls CloseTicket through its
                                                                                                             // onclick attribute; the hidden div that follows
                                                                                                             // holds the confirmation title and question for
                                                                                                             // closing.
                                                                                                             Write(LocalResources.Tickets._TicketView.CloseThisTicket);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                                <div");

WriteLiteral(" id=\"dialog-confirm-close-ticket\"");

WriteAttribute("title", Tuple.Create(" title=\"", 13376), Tuple.Create("\"", 13434)
            
            #line 197 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                , Tuple.Create(Tuple.Create("", 13384), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.CloseTheTicket
            
            #line default
            #line hidden
, 13384), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                                    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 198 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                 Write(LocalResources.Tickets._TicketView.AreYouSureYouWantToCloseThisTicket);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n                                </div>\r\n                            </li>\r\n" +
"");

            
            #line 200 "..\..\Views\Tickets\_Toolbar.cshtml"
                            }

            
            #line default
            #line hidden
// Delete is shown to everyone who reaches the manager section, whatever the ticket state, styled
// red and wired through its onclick attribute to DeleteTicket; the hidden div after it holds the
// delete confirmation text.
WriteLiteral("                        <li>\r\n                            <a");

WriteLiteral(" style=\"color: red;\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" id=\"delete-ticket\"");

WriteLiteral(" onclick=\"DeleteTicket();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o fa-fw\"");

WriteLiteral("></i> ");

            
            #line 203 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                            Write(LocalResources.Tickets._TicketView.DeleteThisTicket);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                            <div");

WriteLiteral(" id=\"dialog-confirm-delete-ticket\"");

WriteAttribute("title", Tuple.Create(" title=\"", 14069), Tuple.Create("\"", 14128)
            
            #line 204 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                  , Tuple.Create(Tuple.Create("", 14077), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.DeleteTheTicket
            
            #line default
            #line hidden
, 14077), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                                <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 205 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                   Write(LocalResources.Tickets._TicketView.AreYouSureYouWantToDeleteThisTicket);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n                            </div>\r\n                        </li>\r\n");

            
            #line 207 "..\..\Views\Tickets\_Toolbar.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </ul>\r\n            </div>\r\n");

            
            #line 210 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The Change dropdown appears when any one of eleven change flags is true. Each item
             // inside is then guarded by its own flag, so a user with only canChangeDeadline, for
             // example, gets a Change menu holding only the deadline item.
             if (Model.canChangeSubject || Model.canChangePriority || Model.canChangeRiskCategory || Model.canChangeOperator || Model.canChangeSpecialist || Model.canChangeDeadline || Model.canChangeService || Model.canChangeTicketType || Model.canChangeSubmitterOrCustomer || Model.canChangeCreationDateTime || Model.canChangeResolutionDateTime)
            {
            
            #line default
            #line hidden
// The group and toggle follow the same Bootstrap dropdown pattern as Actions; the toggle label is
// the Change resource followed by a caret.
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 213 "..\..\Views\Tickets\_Toolbar.cshtml"
                   Write(LocalResources.Tickets._TicketView.Change);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n");

            
            #line 216 "..\..\Views\Tickets\_Toolbar.cshtml"
                          
            
            #line default
            #line hidden
            
            #line 217 "..\..\Views\Tickets\_Toolbar.cshtml"
                     // Menu links in this group are matched by class, not id, so a handler bound
                     // to a class such as aChangeService or aChangeTicketTime reaches the item
                     // wherever it sits in the menu.
                     if (Model.canChangeSubject)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeSubject\"");

WriteLiteral(">");

            
            #line 218 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                    Write(LocalResources.Tickets._TicketView.ChangeSubjectShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 218 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                          }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 219 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangePriority)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangePriority\"");

WriteLiteral(">");

            
            #line 220 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                     Write(LocalResources.Tickets._TicketView.ChangePriorityShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 220 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                             }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 221 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeRiskCategory)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeRiskCategory\"");

WriteLiteral(">");

            
            #line 222 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                            Write(LocalResources.Tickets._TicketView.ChangeRiskCategoryShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 222 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                     }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 223 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeOperator)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeOperator\"");

WriteLiteral(">");

            
            #line 224 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                       Write(LocalResources.Tickets._TicketView.ChangeOperatorShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 224 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 225 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeSpecialist)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeSpecialist\"");

WriteLiteral(">");

            
            #line 226 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                           Write(LocalResources.Tickets._TicketView_Toolbar.ChangeSpecialistShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 226 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                       }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 227 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeDeadline)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeDeadline\"");

WriteLiteral(">");

            
            #line 228 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                         Write(LocalResources.Tickets._TicketView_MainEvents.ChangeDeadlineShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 228 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                    }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 229 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeService)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeService\"");

WriteLiteral(">");

            
            #line 230 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                      Write(LocalResources.Tickets._TicketView.ChangeServiceShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 230 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                             }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 231 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeTicketType)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeTicketType\"");

WriteLiteral(">");

            
            #line 232 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                          Write(LocalResources.Tickets._TicketView.ChangeTicketTypeShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 232 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                  }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 233 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeSubmitterOrCustomer)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeSubmitterOrCustomer\"");

WriteLiteral(">");

            
            #line 234 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                          Write(LocalResources.Tickets._TicketView_Toolbar.ChangeSubmitterOrCustomerShort);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 234 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                       }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 235 "..\..\Views\Tickets\_Toolbar.cshtml"
                     // The time items share the class aChangeTicketTime and differ only in
                     // data-date-type (created, startedSolving or solved) and in their title. The
                     // dialog script copies the clicked link's title into the dialog title and
                     // sends its date type to ChangeTicketTimePartial, so one dialog serves all
                     // three dates.
                     if (Model.canChangeCreationDateTime)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeTicketTime\"");

WriteLiteral(" data-date-type=\"created\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17303), Tuple.Create("\"", 17372)
            
            #line 236 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                      , Tuple.Create(Tuple.Create("", 17311), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.ChangeTimeCreated
            
            #line default
            #line hidden
, 17311), false)
);

WriteLiteral(">");

            
            #line 236 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                   Write(LocalResources.Tickets._TicketView_Toolbar.CreatedDateTime);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 236 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                              }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 237 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeStartSolvingDateTime)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeTicketTime\"");

WriteLiteral(" data-date-type=\"startedSolving\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17630), Tuple.Create("\"", 17706)
            
            #line 238 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                            , Tuple.Create(Tuple.Create("", 17638), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.ChangeTimeStartedSolving
            
            #line default
            #line hidden
, 17638), false)
);

WriteLiteral(">");

            
            #line 238 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                       Write(LocalResources.Tickets._TicketView_Toolbar.StartSolvingDateTime);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 238 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                         }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 239 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.canChangeResolutionDateTime)
                    {
            
            #line default
            #line hidden
WriteLiteral(" <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeTicketTime\"");

WriteLiteral(" data-date-type=\"solved\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17959), Tuple.Create("\"", 18027)
            
            #line 240 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                  , Tuple.Create(Tuple.Create("", 17967), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.ChangeTimeSolved
            
            #line default
            #line hidden
, 17967), false)
);

WriteLiteral(">");

            
            #line 240 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                               Write(LocalResources.Tickets._TicketView_Toolbar.ResolutionDateTime);

            
            #line default
            #line hidden
WriteLiteral("</a></li> ");

            
            #line 240 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                  }

            
            #line default
            #line hidden
WriteLiteral("                    </ul>\r\n                </div>\r\n");

            
            #line 242 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 244 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The operator dialog holds a select bound to
             // TicketViewUserAccessModel.ChangeOperator_SolverKey with options from
             // ChangeOperator_Operators, so DropDownListFor preselects the option whose value
             // equals that property.
             if (Model.canChangeOperator)
            {
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-changeOperator\"");

// The dialog's title is the ChangeOperator resource; the hidden class keeps the markup out of view
// until a dialog is opened on it.
WriteAttribute("title", Tuple.Create(" title=\"", 18276), Tuple.Create("\"", 18334)
            
            #line 246 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                             , Tuple.Create(Tuple.Create("", 18284), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ChangeOperator
            
            #line default
            #line hidden
, 18284), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 248 "..\..\Views\Tickets\_Toolbar.cshtml"
               // MVC turns the underscore in data_placeholder into a hyphen, producing a
               // data-placeholder attribute, and @class escapes the C# keyword. The inline width
               // of 450 pixels is what select2's width resolve setting picks up.
               Write(Html.DropDownListFor(m => m.TicketViewUserAccessModel.ChangeOperator_SolverKey, Model.TicketViewUserAccessModel.ChangeOperator_Operators, new { id = "ddlChangeOperator", @class = "full-width", style = "width: 450px;", data_placeholder = LocalResources.Tickets._TicketView.SelectOperator } ));

            
            #line default
            #line hidden
// Converts the select into a select2 box at document ready. escapeMarkup returns markup untouched,
// so the HTML produced by formatUsersForSelect2AjaxElement renders as markup, and the same
// formatter draws both the list rows and the chosen value.
WriteLiteral("\r\n                    <script>\r\n                        $(document).ready(function " +
"() {\r\n                            $(\"#ddlChangeOperator\").select2({\r\n                   " +
"             width: \'resolve\',\r\n                                placeholder: function" +
" () {\r\n                                    $(this).data(\'placeholder\');\r\n                " +
"                },\r\n                                escapeMarkup: function (markup) { retu" +
"rn markup; },\r\n                                templateResult: formatUsersForSelect2AjaxEle" +
"ment, //protoze je seznam predem nahraty\r\n                                templateSelection:" +
" formatUsersForSelect2AjaxElement,\r\n                            });\r\n                        });\r\n" +
"                    </script>\r\n                </div>\r\n");

            
            #line 266 "..\..\Views\Tickets\_Toolbar.cshtml"
                // A separate hidden input with id hiddenChangeOperator is bound to
                // HiddenChangeOperator_SolverKey and written after the dialog div closes, so it is
                // not part of the dialog's own markup.
                Write(Html.HiddenFor(m => m.HiddenChangeOperator_SolverKey, new { id = "hiddenChangeOperator" } ));

            
            #line default
            #line hidden
            
            #line 266 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                               
            }

            
            #line default
            #line hidden
            
            #line 269 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The specialist dialog repeats the operator pattern: a heading, a select, a hidden
             // field hiddenChangeSpecialist bound to HiddenChangeSpecialist_SolverKey, and a
             // select2 setup. No data_placeholder is passed to this select.
             if (Model.canChangeSpecialist)
            { 
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-changeSpecialist\"");

WriteAttribute("title", Tuple.Create(" title=\"", 19669), Tuple.Create("\"", 19729)
            
            #line 270 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                               , Tuple.Create(Tuple.Create("", 19677), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ChangeSpecialist
            
            #line default
            #line hidden
, 19677), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <div>");

            
            #line 271 "..\..\Views\Tickets\_Toolbar.cshtml"
                    Write(LocalResources.Tickets._TicketView.SelectSpecialist);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

WriteLiteral("                    ");

            
            #line 273 "..\..\Views\Tickets\_Toolbar.cshtml"
               // ChangeSpecialist_SolverKey supplies the preselected value and
               // ChangeSpecialist_Specialists the options; the select gets id ddlChangeSpecialist,
               // which the select2 call below targets.
               Write(Html.DropDownListFor(m => m.TicketViewUserAccessModel.ChangeSpecialist_SolverKey, Model.TicketViewUserAccessModel.ChangeSpecialist_Specialists, new {id = "ddlChangeSpecialist", @class = "full-width", style = "width: 450px;"} ));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n");

            
            #line 275 "..\..\Views\Tickets\_Toolbar.cshtml"
                Write(Html.HiddenFor(m => m.HiddenChangeSpecialist_SolverKey, new { id = "hiddenChangeSpecialist" } ));

            
            #line default
            #line hidden
// The specialist select2 uses the same width, markup and formatter settings as the operator one,
// and runs at document ready after the select has been written.
WriteLiteral("                <script>\r\n                    $(document).ready(function () {\r\n   " +
"                     $(\"#ddlChangeSpecialist\").select2({\r\n                            wi" +
"dth: \'resolve\',\r\n                            placeholder: function () {\r\n                " +
"                $(this).data(\'placeholder\');\r\n                            },\r\n                " +
"            escapeMarkup: function (markup) { return markup; },\r\n                           " +
" templateResult: formatUsersForSelect2AjaxElement, //protoze je seznam predem nahraty\r\n      " +
"                      templateSelection: formatUsersForSelect2AjaxElement,\r\n               " +
"         });\r\n                    });\r\n                </script>\r\n");

            
            #line 287 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 289 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The service dialog is only a shell with a content div; its controls come from
             // ChangeServicePartial each time the menu item is clicked, so the selects the Change
             // button reads exist only after a load has finished.
             if (Model.canChangeService)
            { 
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-changeService\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 21052), Tuple.Create("\"", 21109)
            
            #line 290 "..\..\Views\Tickets\_Toolbar.cshtml"
                                             , Tuple.Create(Tuple.Create("", 21060), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ChangeService
            
            #line default
            #line hidden
, 21060), false)
);

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"dialog-changeServiceContent\"");

// The minimum size of 500 by 200 pixels gives the still-empty content div room while the loading
// class is applied.
WriteLiteral(" style=\"min-width: 500px; min-height: 200px;\"");

WriteLiteral("></div>\r\n                </div>\r\n");

WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

// Creates the service dialog at ready without opening it, appended to ticketViewForm and modal,
// with Change and Cancel buttons.
WriteLiteral(">\r\n                    $(document).ready(function () {\r\n\r\n                        $(\"" +
"#dialog-changeService\").dialog({\r\n                            autoOpen: false,\r\n                " +
"            resizable: false,\r\n                            appendTo: \"#ticketViewForm\",\r\n " +
"                           width: \"auto\",\r\n                            height: \"auto\",\r\n  " +
"                          modal: true,\r\n                            buttons: {\r\n                " +
"                \"");

            
            #line 307 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    // Button captions are written into quoted object keys at
                                    // render time, so Change and Cancel follow the culture used
                                    // for the server's resources.
                                    Write(GlobalResources.Global.Change);

            
            #line default
            #line hidden
// Change reads the service, ticket type and solver selects from the loaded partial, plus
// hiddenViewId, hiddenSortBy and hiddenSortByDesc from the page. It posts only when service and
// type both have a value, since val() gives null or undefined for a missing or empty select and
// both compare equal to null. On success the browser goes to Show with the returned ticketREF
// while keeping viewId and the sort settings; a false success closes the dialog and calls
// ShowError with data.message, and an HTTP failure alerts the response text.
WriteLiteral("\": function () {\r\n                                    var serviceId = $(\'#ddlChangeS" +
"ervice-Service\').val();\r\n                                    var ticketType = $(\'#ddlChangeSe" +
"rvice-TicketType\').val();\r\n                                    var solverKey = $(\'#ddlChangeSe" +
"rvice-Solver\').val();\r\n                                    var viewId = $(\'#hiddenViewId\').val();\r\n" +
"                                    var sortBy = $(\'#hiddenSortBy\').val();\r\n                  " +
"                  var sortByDesc = $(\'#hiddenSortByDesc\').val();\r\n                             " +
"       if (serviceId != null && ticketType != null) {\r\n                                       " +
" $.post(\r\n                                            RQ_URL + \'/Tickets/ChangeService\',\r\n       " +
"                                     {\r\n                                                ticketId" +
": ticketId,\r\n                                                serviceId: serviceId,\r\n            " +
"                                    ticketType: ticketType,\r\n                                  " +
"              solverKey: solverKey,\r\n                                            },\r\n           " +
"                                 function (data) {\r\n                                            " +
"    if (data.success) {\r\n                                                    window.location = R" +
"Q_URL + \"/Tickets/Show/\" + data.ticketREF + \"?viewId=\" + viewId + \"&sortBy=\" + sortBy + \"&sor" +
"tByDesc=\" + sortByDesc;\r\n                                                }\r\n                     " +
"                           else {\r\n                                                    $(\"#dialo" +
"g-changeService\").dialog(\"close\");\r\n                                                    ShowE" +
"rror(data.message);\r\n                                                }\r\n                          " +
"                  },\r\n                                            \"json\"\r\n                     " +
"                       )\r\n                                            .fail(function (error) { al" +
"ert(error.responseText); })\r\n                                            .done(function () { }" +
");\r\n                                    }\r\n\r\n                                },\r\n             " +
"                   \"");

            
            #line 344 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Every click on an aChangeService link opens the dialog, clears earlier content, adds the loading
// class and loads ChangeServicePartial for ticketId. On completion the loading class is removed
// and the dialog is closed and reopened so its automatic size and position follow the new content;
// an error status also raises an alert with the HTTP status and text.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        }" +
");\r\n\r\n                        $(\".aChangeService\").click(function () {\r\n                  " +
"          $(\"#dialog-changeService\").dialog(\'open\');\r\n                            $(\"#dialo" +
"g-changeServiceContent\").empty();\r\n                            $(\"#dialog-changeServiceConte" +
"nt\").addClass(\'loading-32\');\r\n\r\n                            $(\"#dialog-changeServiceContent" +
"\").load(RQ_URL + \"/Tickets/ChangeServicePartial\", { ticketId: ticketId }, function (response, " +
"status, xhr) {\r\n                                $(\"#dialog-changeServiceContent\").removeClas" +
"s(\'loading-32\');\r\n                                $(\"#dialog-changeService\").dialog(\'close\');" +
"\r\n                                $(\"#dialog-changeService\").dialog(\'open\'); //recenter\r\n     " +
"                           if (status == \"error\") {\r\n                                    alert" +
"(xhr.status + \" \" + xhr.statusText);\r\n                                }\r\n                    " +
"        });\r\n                        });\r\n                    });\r\n                </script" +
">\r\n");

            
            #line 365 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 367 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The ticket type change follows the same shell-plus-partial pattern as the service
             // change, with its own ids under dialog-changeTicketType and ChangeTicketTypePartial
             // as the content source.
             if (Model.canChangeTicketType)
            { 
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-changeTicketType\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 25361), Tuple.Create("\"", 25421)
            
            #line 368 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                    , Tuple.Create(Tuple.Create("", 25369), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ChangeTicketType
            
            #line default
            #line hidden
, 25369), false)
);

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"dialog-changeTicketTypeContent\"");

WriteLiteral(" style=\"min-width: 500px; min-height: 200px;\"");

WriteLiteral("></div>\r\n                </div>\r\n");

WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

// The ticket type dialog is created at ready with the same options as the service dialog: closed,
// not resizable, appended to ticketViewForm, auto-sized and modal.
WriteLiteral(">\r\n                    $(document).ready(function () {\r\n\r\n                        $(\"" +
"#dialog-changeTicketType\").dialog({\r\n                            autoOpen: false,\r\n             " +
"               resizable: false,\r\n                            appendTo: \"#ticketViewForm\",\r\n" +
"                            width: \"auto\",\r\n                            height: \"auto\",\r\n   " +
"                         modal: true,\r\n                            buttons: {\r\n                  " +
"              \"");

            
            #line 385 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Change);

            
            #line default
            #line hidden
// Ticket type and service are sent as integers through parseInt and the solver key as the raw
// select value. On success the browser goes to Show with the returned ticketREF but without the
// view and sort parameters that the service change carries along; a false success closes the
// dialog and shows data.message through ShowError.
WriteLiteral("\": function () {\r\n                                    var ticketType = parseInt($(\'#" +
"ddlChangeTicketType-TicketType\').val());\r\n                                    var serviceId =" +
" parseInt($(\'#ddlChangeTicketType-Service\').val());\r\n                                    va" +
"r solverKey = $(\'#ddlChangeTicketType-Solver\').val();\r\n                                    if " +
"(serviceId != \"\" && ticketType != \"\") {\r\n                                        $.post(\r\n       " +
"                                     RQ_URL + \'/Tickets/ChangeTicketType\',\r\n                    " +
"                        {\r\n                                                ticketId: ticketId,\r\n   " +
"                                             ticketType: ticketType,\r\n                             " +
"                   serviceId: serviceId,\r\n                                                solver" +
"Key: solverKey\r\n                                            },\r\n                               " +
"             function (data) {\r\n                                                if (data.success" +
") {\r\n                                                    window.location = RQ_URL + \"/Tickets/Sho" +
"w/\" + data.ticketREF;\r\n                                                }\r\n                         " +
"                       else {\r\n                                                    $(\"#dialog-ch" +
"angeTicketType\").dialog(\"close\");\r\n                                                    ShowErro" +
"r(data.message);\r\n                                                }\r\n                              " +
"              },\r\n                                            \"json\"\r\n                         " +
"               )\r\n                                            .fail(function (error) { alert(erro" +
"r.responseText); })\r\n                                            .done(function () { });\r\n        " +
"                            }\r\n\r\n                                },\r\n                            " +
"    \"");

            
            #line 422 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// The click handler runs the same open, clear, loading, load and reopen sequence as the service
// dialog, this time against ChangeTicketTypePartial.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        }" +
");\r\n\r\n                        $(\".aChangeTicketType\").click(function () {\r\n               " +
"             $(\"#dialog-changeTicketType\").dialog(\'open\');\r\n                            $(" +
"\"#dialog-changeTicketTypeContent\").empty();\r\n                            $(\"#dialog-changeT" +
"icketTypeContent\").addClass(\'loading-32\');\r\n\r\n                            $(\"#dialog-chan" +
"geTicketTypeContent\").load(RQ_URL + \"/Tickets/ChangeTicketTypePartial\", { ticketId: ticketId }," +
" function (response, status, xhr) {\r\n                                $(\"#dialog-changeTicketType" +
"Content\").removeClass(\'loading-32\');\r\n                                $(\"#dialog-changeTicket" +
"Type\").dialog(\'close\');\r\n                                $(\"#dialog-changeTicketType\").dialog(\'" +
"open\'); //recenter\r\n                                if (status == \"error\") {\r\n                  " +
"                  alert(xhr.status + \" \" + xhr.statusText);\r\n                                }\r\n " +
"                           }).error();\r\n                        });\r\n                    });\r\n" +
"                </script>\r\n");

            
            #line 444 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 446 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The priority change uses the same shell-plus-partial pattern; its content div has a
             // smaller minimum width of 400 pixels.
             if (Model.canChangePriority)
            { 
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-changePriority\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 29458), Tuple.Create("\"", 29516)
            
            #line 447 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                   , Tuple.Create(Tuple.Create("", 29466), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ChangePriority
            
            #line default
            #line hidden
, 29466), false)
);

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"dialog-changePriorityContent\"");

WriteLiteral(" style=\"min-width: 400px; min-height: 200px;\"");

WriteLiteral("></div>\r\n                </div>\r\n");

WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

// The priority dialog is created at ready, appended to ticketViewForm, with Change and Cancel
// buttons.
WriteLiteral(">\r\n                    $(document).ready(function () {\r\n\r\n                        $(\"" +
"#dialog-changePriority\").dialog({\r\n                            autoOpen: false,\r\n             " +
"               resizable: false,\r\n                            appendTo: \"#ticketViewForm\",\r\n" +
"                            width: \"auto\",\r\n                            height: \"auto\",\r\n   " +
"                         modal: true,\r\n                            buttons: {\r\n                  " +
"              \"");

            
            #line 465 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Change);

            
            #line default
            #line hidden
// Change hides any earlier error, shows the loading overlay through OnAjaxBegin and posts four ids
// read from the partial's selects: priority, urgency, impact and value. This handler reads the
// response as result.Success and result.Message with capital letters, unlike the service and type
// handlers. Success closes the dialog and reloads; otherwise OnAjaxComplete removes the overlay
// and Message appears in lbChangePriorityError. An HTTP failure also ends the overlay before
// alerting the response text.
WriteLiteral("\": function () {\r\n                                    $(\'#lbChangePriorityError\').h" +
"ide();\r\n                                    OnAjaxBegin(Localization_LoadingPleaseWait);\r\n" +
"\r\n                                    var priorityId = $(\'#ddlChangePriority-Priority\').val(" +
");\r\n                                    var priorityUrgencyId = $(\'#ddlChangePriority-PriorityUr" +
"gency\').val();\r\n                                    var priorityImpactId = $(\'#ddlChangePriority" +
"-PriorityImpact\').val();\r\n                                    var priorityValueId = $(\'#ddlChang" +
"ePriority-PriorityValue\').val();\r\n\r\n                                    $.post(\r\n             " +
"                       RQ_URL + \'/Tickets/ChangePriority\',\r\n                                 " +
"   {\r\n                                        ticketId: ticketId,\r\n                               " +
"         priorityId: priorityId,\r\n                                        priorityUrgencyId: pri" +
"orityUrgencyId,\r\n                                        priorityImpactId: priorityImpactId,\r\n   " +
"                                     priorityValueId: priorityValueId,\r\n                         " +
"           },\r\n                                    function (result) {\r\n                         " +
"               if (result.Success) {\r\n                                            $(\"#dialog-chan" +
"gePriority\").dialog(\"close\");\r\n                                            location.reload(); //" +
"to update ticket sysmessages\r\n                                        }\r\n                        " +
"                else {\r\n                                            OnAjaxComplete();\r\n              " +
"                              $(\'#lbChangePriorityError\').text(result.Message);\r\n                " +
"                            $(\'#lbChangePriorityError\').show();\r\n                                " +
"        }\r\n                                    },\r\n                                    \"json\"\r\n" +
"                                    )\r\n                                    .fail(function (err" +
"or) { OnAjaxComplete(); alert(error.responseText); })\r\n                                    .do" +
"ne(function () { })\r\n                                    .always(function () { });\r\n            " +
"                    },\r\n                                \"");

            
            #line 508 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// The click handler opens the dialog and loads ChangePriorityPartial for ticketId in the same
// clear, load and reopen sequence as the other change dialogs.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        }" +
");\r\n\r\n                        $(\".aChangePriority\").click(function () {\r\n                  " +
"          $(\"#dialog-changePriority\").dialog(\'open\');\r\n                            $(\"#dial" +
"og-changePriorityContent\").empty();\r\n                            $(\"#dialog-changePriorityCon" +
"tent\").addClass(\'loading-32\');\r\n\r\n                            $(\"#dialog-changePriorityConten" +
"t\").load(RQ_URL + \"/Tickets/ChangePriorityPartial\", { ticketId: ticketId }, function (response, " +
"status, xhr) {\r\n                                $(\"#dialog-changePriorityContent\").removeClas" +
"s(\'loading-32\');\r\n                                $(\"#dialog-changePriority\").dialog(\'close\');" +
"\r\n                                $(\"#dialog-changePriority\").dialog(\'open\'); //recenter\r\n       " +
"                         if (status == \"error\") {\r\n                                    alert(" +
"xhr.status + \" \" + xhr.statusText);\r\n                                }\r\n                       " +
" }).error();\r\n                        });\r\n                    });\r\n                </script>" +
"\r\n");

            
            #line 529 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 531 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The change-time dialog and its script exist when any of the three time-change rights
             // is true. The created, start-solving and solved menu items use the same
             // aChangeTicketTime class and depend on this dialog for their click handler.
             if (Model.canChangeCreationDateTime || Model.canChangeStartSolvingDateTime || Model.canChangeResolutionDateTime)
            { 
            
            #line default
            #line hidden
// The dialog starts with an empty title because the click handler sets it from the clicked time
// item each time.
WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-change-ticket-time\"");

WriteLiteral(" title=\"\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"dialog-change-ticket-time-content\"");

WriteLiteral(">\r\n                    </div>\r\n                </div>\r\n");

WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

// Unlike the other change dialogs, this one is created without appendTo, so it is not placed
// inside ticketViewForm.
WriteLiteral(">\r\n                    $(document).ready(function () {\r\n                        $(\"" +
"#dialog-change-ticket-time\").dialog({\r\n                            autoOpen: false,\r\n        " +
"                    resizable: false,\r\n                            width: \"auto\",\r\n            " +
"                height: \"auto\",\r\n                            modal: true,\r\n                 " +
"           buttons: {\r\n                                \"");

            
            #line 544 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    // The Save caption comes from GlobalResources, where the other
                                    // change dialogs use Change.
                                    Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
// Save hides the earlier error and runs jQuery validation on formChangeTicketTime from the loaded
// partial. Only a valid form is posted: ticketId, the date type from hiddenChangeTicketDateType,
// and the date and time text from tbChangeTicketDate and tbChangeTicketTime. Success reloads the
// page so the changed time shows; a failure message is written into divChangeTicketTimeError and
// shown.
WriteLiteral("\": function () {\r\n\r\n                                    $(\'#divChangeTicketTimeEr" +
"ror\').hide();\r\n                                    var formValid = $(\"#formChangeTicketTim" +
"e\").valid();\r\n\r\n                                    if (formValid) {\r\n                            " +
"            $.post(\r\n                                        \'");

            
            #line 549 "..\..\Views\Tickets\_Toolbar.cshtml"
                                     // Url.Action resolves ChangeTicketTime on the controller of
                                     // the current request, so this post URL comes from the
                                     // application's routes, not from the RQ_URL prefix used by
                                     // the other handlers.
                                     Write(Url.Action("ChangeTicketTime"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                                        {\r\n                                  " +
"          ticketId: ticketId,\r\n                                            dateType: $(\'#hid" +
"denChangeTicketDateType\').val(),\r\n                                            date: $(\'#tb" +
"ChangeTicketDate\').val(),\r\n                                            time: $(\'#tbChangeTicke" +
"tTime\').val(),\r\n                                        },\r\n                                  " +
"      function (data) {\r\n                                            if (data.success) {\r\n     " +
"                                           location.reload();\r\n                                 " +
"           }\r\n                                            else {\r\n                               " +
" $(\'#divChangeTicketTimeError\').text(data.message);\r\n                                           " +
" $(\'#divChangeTicketTimeError\').show();\r\n                                            }\r\n       " +
"                                 },\r\n                                        \"json\"\r\n        " +
"                                )\r\n                                        .fail(function (er" +
"ror) { alert(error.responseText); })\r\n                                        .done(function ()" +
" { $(\"#dialog-change-submitter-or-customer\").dialog(\"close\"); });\r\n                           " +
"         }\r\n                                },\r\n                                \"");

            
            #line 571 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Setting the title option from the clicked link's title before opening lets one dialog serve all
// three date types, and the date type is sent from the link's data-date-type. Date and time
// pickers are attached after each load because the inputs they target exist only once the partial
// is in the page.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        }" +
");\r\n\r\n                        $(\'.aChangeTicketTime\').click(function () {\r\n                 " +
"           $(\"#dialog-change-ticket-time\").prop(\'title\');\r\n                            $(\"#" +
"dialog-change-ticket-time\").dialog(\'option\', \'title\', $(this).attr(\'title\'));\r\n               " +
"             $(\"#dialog-change-ticket-time\").dialog(\'open\');\r\n                            $(\"" +
"#dialog-change-ticket-time-content\").empty();\r\n                            $(\"#dialog-chang" +
"e-ticket-time-content\").addClass(\'loading-32\');\r\n\r\n                            $(\"#dialog-cha" +
"nge-ticket-time-content\").load(RQ_URL + \"/Tickets/ChangeTicketTimePartial\", { ticketId: ticketId" +
", dateType: $(this).data(\'date-type\') }, function (response, status, xhr) {\r\n                 " +
"               $(\"#dialog-change-ticket-time-content\").removeClass(\'loading-32\');\r\n           " +
"                     $(\"#dialog-change-ticket-time\").dialog(\'close\');\r\n                       " +
"     $(\"#dialog-change-ticket-time\").dialog(\'open\'); //recenter\r\n                              " +
"  $(\"#dialog-change-ticket-time-content .datepicker\").datepicker();\r\n                           " +
" $(\"#dialog-change-ticket-time-content .timepicker\").timepicker();\r\n                            " +
"    if (status == \"error\") {\r\n                                    alert(xhr.status + \" \" + xhr.s" +
"tatusText);\r\n                                }\r\n                            }).error();\r\n       " +
"                 });\r\n\r\n                    });\r\n\r\n                </script>\r\n");

            
            #line 596 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 598 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The Add dropdown needs an operator or canInvite. The invite item repeats that same
             // test, so it is always present inside, while track time and task need an operator; a
             // non-operator with canInvite therefore gets a menu with only the invite item.
             if (Model.loggedUser.IsOperator || Model.canInvite)
            {
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 601 "..\..\Views\Tickets\_Toolbar.cshtml"
                   Write(LocalResources.Tickets._TicketView_Toolbar.Add);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n\r\n");

            
            #line 605 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.loggedUser.IsOperator || Model.canInvite)
                    {
            
            #line default
            #line hidden
WriteLiteral("                            <li><a");

// The add items are found by class (add-ticket-invitation, add-track-time-record, add-task) rather
// than id.
WriteLiteral(" class=\"add-ticket-invitation\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 607 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                 Write(LocalResources.Tickets._TicketView.InviteUser);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 608 "..\..\Views\Tickets\_Toolbar.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 610 "..\..\Views\Tickets\_Toolbar.cshtml"
                     if (Model.loggedUser.IsOperator)
                    {
            
            #line default
            #line hidden
WriteLiteral("                            <li><a");

// Track time and task share one operator test and are written one after the other.
WriteLiteral(" class=\"add-track-time-record\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 612 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                        Write(LocalResources.Tickets._TicketView.AddTrackTime);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

WriteLiteral("                            <li><a");

WriteLiteral(" class=\"add-task\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 613 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                        Write(LocalResources.Tickets._TicketView.AddTask);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 614 "..\..\Views\Tickets\_Toolbar.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    </ul>\r\n                </div>\r\n");

            
            #line 617 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 619 "..\..\Views\Tickets\_Toolbar.cshtml"
            // Operators get the relation dropdown; its links call the dialog functions named in
            // their javascript: hrefs.
            if (Model.loggedUser.IsOperator)
            {
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(" role=\"group\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 621 "..\..\Views\Tickets\_Toolbar.cshtml"
                   Write(LocalResources.Tickets._TicketView_Relation.NewConstraint);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n                        <li><a");

// javascript: hrefs call showSimpleRelationTicketDialog and showSubRelationTicketDialog directly
// on click, so these links need no handler in the closing script.
WriteLiteral(" href=\"javascript:showSimpleRelationTicketDialog();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-arrows-h\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 623 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                            Write(LocalResources.Tickets._TicketView_Relation.RelatedTickets);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                        <li><a");

WriteLiteral(" href=\"javascript:showSubRelationTicketDialog();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-level-down\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 624 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                     Write(LocalResources.Tickets._TicketView_Relation.SubordinateTickets);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 625 "..\..\Views\Tickets\_Toolbar.cshtml"
                         // The higher-ticket link is dropped once RelatedTickets holds a
                         // TreeRelation whose TicketIdTo equals this ticket's Id; while no such
                         // relation exists, the link is offered.
                         if (!Model.TicketRelationModel.RelatedTickets.Any(wh => wh.RelationType == TicketRelationTypeEnum.TreeRelation && wh.TicketIdTo == Model.TicketViewResult.ticket.Id))
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <li><a");

WriteLiteral(" href=\"javascript:showRelationTicketDialog();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-level-up\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 627 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                       Write(LocalResources.Tickets._TicketView_Relation.HigherTicket);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 628 "..\..\Views\Tickets\_Toolbar.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </ul>\r\n                </div>\r\n");

            
            #line 631 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
// The share-link button is an icon with a tooltip; the closing script attaches a manually
// triggered popover that shows ticketUrl and copies it to the clipboard.
WriteLiteral("            <button");

WriteLiteral(" id=\"ticket-link\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 40728), Tuple.Create("\"", 40789)
            
            #line 632 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                      , Tuple.Create(Tuple.Create("", 40736), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.ShareLink
            
            #line default
            #line hidden
, 40736), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-external-link\"");

WriteLiteral("></i></button>\r\n");

            
            #line 633 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The satisfaction menu needs an operator and at least one satisfaction with
             // CanAddManually. The loop applies the same filter, so only those questions are
             // listed, each with its Id in data-id for the add-satisfaction-to-ticket class.
             if (Model.Satisfactions.Any(an => an.CanAddManually) && Model.loggedUser.IsOperator)
            {
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteAttribute("title", Tuple.Create(" title=\"", 40990), Tuple.Create("\"", 41054)
            
            #line 634 "..\..\Views\Tickets\_Toolbar.cshtml"
                                   , Tuple.Create(Tuple.Create("", 40998), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.Satisfaction
            
            #line default
            #line hidden
, 40998), false)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-smile-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>  <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n");

            
            #line 637 "..\..\Views\Tickets\_Toolbar.cshtml"
                         foreach (var item in Model.Satisfactions.Where(wh => wh.CanAddManually))
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <li><a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" class=\"add-satisfaction-to-ticket\"");

WriteLiteral(" data-id=\"");

            
            #line 639 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                              // Write encodes item.Id into data-id; the question
                                                                                                              // text after it is encoded the same way.
                                                                                                              Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 639 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                           Write(item.Question);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 640 "..\..\Views\Tickets\_Toolbar.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </ul>\r\n                </div>\r\n");

            
            #line 643 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 645 "..\..\Views\Tickets\_Toolbar.cshtml"
             // A survey group appears whenever Model.Surveys has any entry, with no operator test;
             // an empty list hides both the menu and its resend dialog.
             if (Model.Surveys.Any())
            {
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 648 "..\..\Views\Tickets\_Toolbar.cshtml"
                   Write(LocalResources.Tickets._TicketView_Toolbar.Survey);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n");

            
            #line 651 "..\..\Views\Tickets\_Toolbar.cshtml"
                         // Every survey in the list gets an item, with no filter, unlike the
                         // satisfaction loop above.
                         foreach (var item in Model.Surveys)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <li><a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" class=\"send-survey\"");

WriteLiteral(" data-wassend=\"");

            
            #line 653 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                             // WasSendForUser prints as True or False. The
                                                                             // closing script compares data('wassend') with the
                                                                             // string True, which works because jQuery's data()
                                                                             // converts only lowercase true and false to
                                                                             // booleans.
                                                                             Write(item.WasSendForUser);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-id=\"");

            
            #line 653 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                        Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 653 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                      // A survey already sent for the user gets a share
                                                                                                                                      // icon before its name through Html.Raw, so the tag
                                                                                                                                      // is written as markup, while the name itself goes
                                                                                                                                      // through Write and is encoded.
                                                                                                                                      Write(Html.Raw(item.WasSendForUser ? "<i class='fa fa-share-square' aria-hidden='true'></i> " : ""));

            
            #line default
            #line hidden
            
            #line 653 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                           Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 654 "..\..\Views\Tickets\_Toolbar.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </ul>\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-send-survey\"");

// dialog-send-survey is the confirmation shown when a survey already sent for the user is clicked
// again; its title and text come from the SendAgain and SendEmailAgain resources.
WriteAttribute("title", Tuple.Create(" title=\"", 42671), Tuple.Create("\"", 42732)
            
            #line 658 "..\..\Views\Tickets\_Toolbar.cshtml"
                                   , Tuple.Create(Tuple.Create("", 42679), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.SendAgain
            
            #line default
            #line hidden
, 42679), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                   ");

            
            #line 659 "..\..\Views\Tickets\_Toolbar.cshtml"
               Write(LocalResources.Tickets._TicketView_Toolbar.SendEmailAgain);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n");

WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

// The resend dialog is created at ready, closed, auto-sized and modal, with no appendTo option.
WriteLiteral(">\r\n                    $(document).ready(function () {\r\n                        $(\"" +
"#dialog-send-survey\").dialog({\r\n                            autoOpen: false,\r\n              " +
"              resizable: false,\r\n                            width: \"auto\",\r\n               " +
"             height: \"auto\",\r\n                            modal: true,\r\n                     " +
"       buttons: {\r\n                                \"");

            
            #line 669 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Send);

            
            #line default
            #line hidden
// Send posts the global surveyId, set by the survey click handler just before it opens this
// dialog, together with ticketId to SendSurveyEmail, expecting HTML back. Success reinitialises
// tooltips and closes the dialog; unlike a first send, the returned HTML is not added to the page
// here. A failure alerts the response text.
WriteLiteral("\": function () {\r\n                                    $.ajax({\r\n                       " +
"                 type: \"POST\",\r\n                                        url: RQ_URL + \'/Tick" +
"ets/SendSurveyEmail\',\r\n                                        dataType: \"html\",\r\n           " +
"                             data: {\r\n                                            ticketId: tic" +
"ketId,\r\n                                            id: surveyId,\r\n                             " +
"           },\r\n                                        success: function (g) {\r\n                  " +
"                          initBsTooltip();\r\n                                            $(\"#dial" +
"og-send-survey\").dialog(\"close\");\r\n                                        },\r\n               " +
"                         error: function (error) { alert(error.responseText); }\r\n                " +
"                    });\r\n                                },\r\n                                \"");

            
            #line 686 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        }" +
");\r\n                    });\r\n\r\n                </script>\r\n");

            
            #line 694 "..\..\Views\Tickets\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            <button");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

// The settings button calls OpenDialogBoxSettings through its onclick attribute; the
// dialog-box-settings div below starts hidden and is set up as a modal dialog by the closing
// script.
WriteLiteral(" onclick=\"OpenDialogBoxSettings()\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 44678), Tuple.Create("\"", 44741)
            
            #line 695 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                   , Tuple.Create(Tuple.Create("", 44686), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.BoxSettings
            
            #line default
            #line hidden
, 44686), false)
);

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            </button>\r\n");

WriteLiteral("            <div");

// The box-settings container is the element the closing script makes sortable and turns into a
// dialog, so its id is shared by both setups.
WriteLiteral(" id=\"dialog-box-settings\"");

WriteLiteral(" class=\"hidden box-settings\"");

WriteAttribute("title", Tuple.Create(" title=\"", 44899), Tuple.Create("\"", 44962)
            
            #line 699 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                  , Tuple.Create(Tuple.Create("", 44907), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.BoxSettings
            
            #line default
            #line hidden
, 44907), false)
);

WriteLiteral(">\r\n");

            
            #line 700 "..\..\Views\Tickets\_Toolbar.cshtml"
                 // Each right box the user may arrange becomes a draggable row with its type in
                 // data-rightboxtype, a label and a checkbox ticked when Show is true. The order
                 // of these rows in the page is exactly what the sortable and checkbox handlers
                 // post back.
                 foreach (var item in Model.UserTicketRightBoxOrdersRestricted)
                {
            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"right-box-settings margin-bottom-small\"");

WriteLiteral(" data-rightboxtype=\"");

            
            #line 702 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                             // The enum is cast to int, so data-rightboxtype
                                                                                             // holds its numeric value, which the handlers
                                                                                             // collect into typesInOrder.
                                                                                             Write((int)item.Type);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-arrows cursor_pointer\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        <span");

WriteLiteral(" class=\"margin-right\"");

WriteLiteral(">");

            
            #line 703 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                      // The row label is the text Languages.GetText
                                                      // returns for the box type, encoded by Write.
                                                      Write(Requestor.Application.Core.Localization.Languages.GetText(item.Type));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" class=\"right-box-settings-show right\"");

WriteLiteral(" ");

            
            #line 704 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                           // Writes checked='checked' when Show is true and
                                                                                           // nothing otherwise; both the change and the sort
                                                                                           // handlers read the state back with :checked.
                                                                                           Write(item.Show ? "checked='checked'" : "");

            
            #line default
            #line hidden
WriteLiteral(" />\r\n                    </div>\r\n");

            
            #line 706 "..\..\Views\Tickets\_Toolbar.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n              <button");

WriteLiteral(" type=\"button\"");

// The reminder button and the caret button beside it form one group: js-reminder-button marks the
// main part, while the caret toggles the menu of reminder presets.
WriteLiteral(" class=\"js-reminder-button btn btn-default btn-sm\"");

WriteLiteral(" data-toggle=\"tooltip\"");

// With a current reminder the tooltip reads the Reminder resource, the date in short date format,
// the At resource and the time in short time format, all in the current culture; otherwise it
// reads only Reminder. ReminderDate.Value is read only in the first case, so ReminderDate must
// hold a value whenever LoggedUserHasReminder is true.
WriteAttribute("title", Tuple.Create(" title=\"", 45751), Tuple.Create("\"", 46032)
            
            #line 708 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                        , Tuple.Create(Tuple.Create("", 45759), Tuple.Create<System.Object, System.Int32>((Model.TicketViewResult.LoggedUserHasReminder ? LocalResources.Tickets._Reminder.Reminder + " " + Model.ReminderDate.Value.ToString("d") + " " + LocalResources.Tickets._Reminder.At + " " + Model.ReminderDate.Value.ToString("t") : LocalResources.Tickets._Reminder.Reminder)
            
            #line default
            #line hidden
, 45759), false)
);

WriteLiteral("  data-hasreminder=\"");

            
            #line 708 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                  // data-hasreminder is True for a current or an
                                                                                                                                                                                                                                                                                                                  // outdated reminder, while the bell below turns
                                                                                                                                                                                                                                                                                                                  // green only for a current one.
                                                                                                                                                                                                                                                                                                                  Write(Model.TicketViewResult.LoggedUserHasReminder || Model.TicketViewResult.LoggedUserHasAnOutdatedReminder);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

// The bell class has three parts: fa, then fa-bell green or fa-bell-o, then gray when the reminder
// is outdated. Example: an outdated reminder alone gives fa fa-bell-o gray, and both flags
// together give fa fa-bell green gray.
WriteAttribute("class", Tuple.Create(" class=\"", 46162), Tuple.Create("\"", 46324)
, Tuple.Create(Tuple.Create("", 46170), Tuple.Create("fa", 46170), true)
, Tuple.Create(Tuple.Create(" ", 46172), Tuple.Create<System.Object, System.Int32>((Model.TicketViewResult.LoggedUserHasReminder ? "fa-bell green" : "fa-bell-o")
            
            #line default
            #line hidden
, 46173), false)
, Tuple.Create(Tuple.Create("", 46252), Tuple.Create<System.Object, System.Int32>((Model.TicketViewResult.LoggedUserHasAnOutdatedReminder ? " gray" : "")
            
            #line default
            #line hidden
, 46252), false)
);

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n              <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                <span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral("></span>\r\n              </button>\r\n              <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n                  <li");

WriteLiteral(" class=\"dropdown-header\"");

WriteLiteral(">");

            
            #line 714 "..\..\Views\Tickets\_Toolbar.cshtml"
                                   Write(LocalResources.Tickets._TicketView_Toolbar.RemindTicket);

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                  <li><a");

WriteLiteral(" href=\"javascript:void(0)\"");

// Preset links carry js-reminder plus the target moment in data-time and data-date; Later,
// Tomorrow and next Monday each take their own precomputed model value.
WriteLiteral(" class=\"js-reminder js-later\"");

WriteLiteral(" data-time=\"");

            
            #line 715 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                        // data-time uses the fixed 24-hour HH:mm pattern, so
                                                                                                                                                                                        // nine in the morning is written 09:00, while
                                                                                                                                                                                        // data-date uses the culture's short date. The
                                                                                                                                                                                        // visible time uses the culture's t pattern, so it
                                                                                                                                                                                        // can be written differently from data-time for the
                                                                                                                                                                                        // same moment.
                                                                                                                                                                                        Write(Model.LaterReminder.ToString("HH:mm"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-date=\"");

            
            #line 715 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                             Write(Model.LaterReminder.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-clock-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 715 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                   Write(LocalResources.Tickets._TicketView.Later);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 715 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                       Write(LocalResources.Tickets._Reminder.At);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"link js-reminder-time-later\"");

// The time span inside each preset link has its own onclick that receives the click event, so a
// click on the time can open a time dialog instead of applying the preset. The Later span passes
// only the event; the Tomorrow and next Monday spans also pass the span itself.
WriteLiteral(" onclick=\"openReminderAddHoursDialog(event)\"");

WriteLiteral(">");

            
            #line 715 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(Model.LaterReminder.ToString("t"));

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n                  <li><a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" class=\"js-reminder js-tomorrow\"");

WriteLiteral(" data-time=\"");

            
            #line 716 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                            Write(Model.TomorrowReminder.ToString("HH:mm"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-date=\"");

            
            #line 716 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                  Write(Model.TomorrowReminder.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-coffee\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 716 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                               Write(LocalResources.Tickets._TicketView.Tomorrow);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 716 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                            // ddd adds the culture's abbreviated weekday name of
                                                                                                                                                                                                                                                                                                                                                                                                            // TomorrowReminder after the Tomorrow label.
                                                                                                                                                                                                                                                                                                                                                                                                            Write(Model.TomorrowReminder.ToString("ddd"));

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"link js-reminder-time\"");

// openReminderTomorrowDialog receives the span as this, so the handler can reach the clicked link
// and its data attributes.
WriteLiteral(" onclick=\"openReminderTomorrowDialog(event, this)\"");

WriteLiteral(">");

            
            #line 716 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                           Write(Model.TomorrowReminder.ToString("t"));

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n                  <li><a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" class=\"js-reminder\"");

WriteLiteral(" data-time=\"");

            
            #line 717 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                   // Next Monday follows the same pattern, with HH:mm
                                                                                                                                                   // in data-time and the short date in data-date taken
                                                                                                                                                   // from NextMondayReminder.
                                                                                                                                                   Write(Model.NextMondayReminder.ToString("HH:mm"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-date=\"");

            
            #line 717 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                     Write(Model.NextMondayReminder.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-suitcase\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 717 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                 Write(LocalResources.Tickets._TicketView.NextWeekOnMonday);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"link js-reminder-time\"");

WriteLiteral(" onclick=\"openReminderNextWeekDialog(event, this)\"");

WriteLiteral(">");

            
            #line 717 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                     Write(Model.NextMondayReminder.ToString("t"));

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n                  <li><a");

WriteLiteral(" href=\"javascript:void(0)\"");

// The last item has no data-time or data-date; its js-set-time-reminder class marks it for
// choosing any date and time.
WriteLiteral(" class=\"js-set-time-reminder\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-calendar-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 718 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                                                                                                                                                                                                                     Write(LocalResources.Tickets._TicketView.ChooseDateAndTime);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n              </ul>\r\n            </div>\r\n");

            
            #line 723 "..\..\Views\Tickets\_Toolbar.cshtml"
             // The spam group is for operators only, and only on tickets whose TicketSource is
             // Email.
             if (Model.loggedUser.IsOperator && Model.TicketViewResult.ticket.TicketSource == TicketSourceEnum.Email)
            {
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-sm btn-default dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-ban\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 726 "..\..\Views\Tickets\_Toolbar.cshtml"
                       Write(LocalResources.Tickets._TicketView_Toolbar.Spam);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </button>\r\n                    <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n                        <li><a");

WriteLiteral(" id=\"buttonSpam\"");

WriteLiteral(" ");

            
            #line 728 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                    // Writes a bare disabled attribute onto the Is spam
                                                    // link when the ticket is already marked, and the
                                                    // Not spam link gets the opposite test, so only one
                                                    // of the two links carries it. openSpamDialog and
                                                    // openNotSpamDialog check this attribute before
                                                    // opening anything.
                                                    Write(Model.TicketViewResult.ticket.MarkedAsSpam ? "disabled" : "");

            
            #line default
            #line hidden
WriteLiteral(" href=\'javascript:openSpamDialog();\'>");

            
            #line 728 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                      Write(LocalResources.Tickets._TicketView_Toolbar.IsSpam);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                        <li><a");

WriteLiteral(" id=\"buttonNotSpam\"");

WriteLiteral(" ");

            
            #line 729 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                         Write(!Model.TicketViewResult.ticket.MarkedAsSpam ? "disabled" : "");

            
            #line default
            #line hidden
WriteLiteral(" href=\'javascript:openNotSpamDialog();\'>");

            
            #line 729 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                               Write(LocalResources.Tickets._TicketView_Toolbar.NotSpam);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                    </ul>\r\n                </div>\r\n");

WriteLiteral("                <div");

// dialog-spam and dialog-not-spam hold only a confirmation question each; the script below gives
// both of them Yes and No buttons.
WriteLiteral(" id=\"dialog-spam\"");

WriteAttribute("title", Tuple.Create(" title=\"", 49475), Tuple.Create("\"", 49531)
            
            #line 733 "..\..\Views\Tickets\_Toolbar.cshtml"
                                    , Tuple.Create(Tuple.Create("", 49483), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.Spam
            
            #line default
            #line hidden
, 49483), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <p>\r\n                        <i");

WriteLiteral(" class=\"fa fa-ban\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 735 "..\..\Views\Tickets\_Toolbar.cshtml"
                         Write(LocalResources.Tickets._TicketView_Toolbar.DoYouWantToMarkTheTicketAsSpam);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </p>\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-not-spam\"");

WriteAttribute("title", Tuple.Create(" title=\"", 49813), Tuple.Create("\"", 49872)
            
            #line 739 "..\..\Views\Tickets\_Toolbar.cshtml"
                                        , Tuple.Create(Tuple.Create("", 49821), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Toolbar.NotSpam
            
            #line default
            #line hidden
, 49821), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <p>\r\n                        <i");

WriteLiteral(" class=\"fa fa-ban\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 741 "..\..\Views\Tickets\_Toolbar.cshtml"
                         Write(LocalResources.Tickets._TicketView_Toolbar.DoYouWantToUnmarkTheTicketAsSpam);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </p>\r\n                </div>\r\n");

WriteLiteral("                <script>\r\n                    $(document).ready(function () {\r\n   " +
"                     $(\"#dialog-spam\").dialog({\r\n                            autoOpen: false,\r" +
"\n                            resizable: true,\r\n                            width: \"auto\",\r\n  " +
"                          height: \"auto\",\r\n                            modal: true,\r\n          " +
"                  buttons: {\r\n                                 \"");

            
            #line 752 "..\..\Views\Tickets\_Toolbar.cshtml"
                                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// Yes posts spam true to SetTicketAsSpam. On success the dialog closes, the disabled attribute
// moves from Not spam to Is spam, and elements with class ticket-spam are shown, all without
// reloading the page; an error alerts the response text.
WriteLiteral("\": function () {\r\n                                     $.ajax({\r\n                  " +
"                       type: \"POST\",\r\n                                         url: RQ_URL " +
"+ \'/Tickets/SetTicketAsSpam\',\r\n                                         dataType: \"json\",\r\n   " +
"                                      data: {\r\n                                             t" +
"icketId: ticketId,\r\n                                             spam: true,\r\n                   " +
"                      },\r\n                                         success: function (g) {\r\n      " +
"                                       $(\"#dialog-spam\").dialog(\"close\");\r\n                   " +
"                          $(\"#buttonSpam\").attr(\'disabled\', \'disabled\');\r\n                       " +
"                      $(\"#buttonNotSpam\").removeAttr(\'disabled\');\r\n                             " +
"                $(\".ticket-spam\").show();\r\n                                         },\r\n          " +
"                               error: function (error) { alert(error.responseText); }\r\n            " +
"                         });\r\n                                },\r\n                                \"");

            
            #line 774 "..\..\Views\Tickets\_Toolbar.cshtml"
                                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        });" +
"\r\n                        $(\"#dialog-not-spam\").dialog({\r\n                            " +
"autoOpen: false,\r\n                            resizable: true,\r\n                            " +
"width: \"auto\",\r\n                            height: \"auto\",\r\n                            mod" +
"al: true,\r\n                             buttons: {\r\n                                 \"");

            
            #line 788 "..\..\Views\Tickets\_Toolbar.cshtml"
                                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// The not-spam Yes mirrors the spam one with spam false: it disables Not spam, re-enables Is spam
// and hides the ticket-spam elements.
WriteLiteral("\": function () {\r\n                                     $.ajax({\r\n                  " +
"                       type: \"POST\",\r\n                                         url: RQ_URL " +
"+ \'/Tickets/SetTicketAsSpam\',\r\n                                         dataType: \"json\",\r\n   " +
"                                      data: {\r\n                                             t" +
"icketId: ticketId,\r\n                                             spam: false,\r\n                  " +
"                       },\r\n                                         success: function (g) {\r\n     " +
"                                        $(\"#dialog-not-spam\").dialog(\"close\");\r\n                 " +
"                            $(\"#buttonNotSpam\").attr(\'disabled\', \'disabled\');\r\n                      " +
"                       $(\"#buttonSpam\").removeAttr(\'disabled\');\r\n                                 " +
"           $(\".ticket-spam\").hide();\r\n                                         },\r\n               " +
"                          error: function (error) { alert(error.responseText); }\r\n                " +
"                         });\r\n                                },\r\n                                \"");

            
            #line 810 "..\..\Views\Tickets\_Toolbar.cshtml"
                                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// openSpamDialog and openNotSpamDialog are reached through javascript: hrefs; each opens its
// dialog only when its own link lacks the disabled attribute, which the Yes handlers move between
// the two links after a successful post.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n  " +
"                              }\r\n                            }\r\n                        });" +
"\r\n                    });\r\n\r\n                    function openSpamDialog() {\r\n                " +
"        if (!$(\"#buttonSpam\").attr(\'disabled\')) {\r\n                            $(\"#dialog-spam\"" +
").dialog(\"open\");\r\n                        }\r\n                    }\r\n\r\n                    funct" +
"ion openNotSpamDialog() {\r\n                        if (!$(\"#buttonNotSpam\").attr(\'disabled\')) {\r\n " +
"                           $(\"#dialog-not-spam\").dialog(\"open\");\r\n                        }\r\n                " +
"    }\r\n                </script>\r\n");

            
            #line 828 "..\..\Views\Tickets\_Toolbar.cshtml"
            }
    }

            
            #line default
            #line hidden
// This script is written for every viewer, read-only or not, and binds handlers by id and class. A
// jQuery selection that matches nothing binds nothing, so handlers for groups that were not
// rendered stay inactive.
WriteLiteral("</div>\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Dragging rows reorders them; on stop the handler reads each row's rightboxtype and each checkbox
// state in page order and posts both arrays to RightBoxPositions. Example: rows of types 4, 1 and
// 7 with the middle one unticked post typesInOrder 4, 1, 7 and typesShow true, false, true. The
// checkbox change handler posts the same pair, so position and visibility are always sent
// together.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-box-settings\").sortabl" +
"e({\r\n            placeholder: \"ui-state-highlight margin-bottom-small\",\r\n            stop" +
": function(event, ui){\r\n                var ids = $(this).closest(\"#dialog-box-settings\").find(" +
"\".right-box-settings\").map(function () {\r\n                    return $(this).data(\"rightboxty" +
"pe\");\r\n                }).get();\r\n                var bools = $(this).closest(\"#dialog-box-s" +
"ettings\").find(\".right-box-settings-show\").map(function () {\r\n                    return $(th" +
"is).is(\":checked\");\r\n                }).get();\r\n                $.ajax({\r\n                    url: " +
"RQ_URL + \'/Tickets/RightBoxPositions\',\r\n                    data: {\r\n                       " +
" typesInOrder: ids,\r\n                        typesShow: bools\r\n                    },\r\n         " +
"           type: \"POST\"\r\n                });\r\n            }\r\n        });\r\n\r\n        $(\"#dialo" +
"g-box-settings .right-box-settings-show\").change(function() {\r\n            var ids = $(this).c" +
"losest(\"#dialog-box-settings\").find(\".right-box-settings\").map(function () {\r\n                " +
"return $(this).data(\"rightboxtype\");\r\n            }).get();\r\n            var bools = $(this).cl" +
"osest(\"#dialog-box-settings\").find(\".right-box-settings-show\").map(function () {\r\n            " +
"    return $(this).is(\":checked\");\r\n            }).get();\r\n            $.ajax({\r\n               " +
" url: RQ_URL + \'/Tickets/RightBoxPositions\',\r\n                data: {\r\n                    type" +
"sInOrder: ids,\r\n                    typesShow: bools\r\n                },\r\n                type: " +
"\"POST\"\r\n            });\r\n        });\r\n\r\n        $(\"#dialog-box-settings\").dialog({\r\n            a" +
"utoOpen: false,\r\n            resizable: true,\r\n            appendTo: \"#ticketViewForm\",\r\n     " +
"       width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            but" +
"tons: {\r\n                \"");

            
            #line 879 "..\..\Views\Tickets\_Toolbar.cshtml"
           Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
// OK closes the dialog and reloads, so the page shows the saved layout. A survey click branches on
// data-wassend: an already-sent survey stores its id in the undeclared global surveyId and opens
// the resend dialog; a new one is first marked True and given the share icon, then posted to
// SendSurveyEmail, and the returned HTML is appended to .ticket-surveys, which is created inside
// .ticket-survey-global when absent.
WriteLiteral(@""": function () {
                    $(this).dialog(""close"");
                    location.reload();
                }
            }
        });

        $("".send-survey"").click(function(){
            if($(this).data(""wassend"") == ""True""){
                surveyId = $(this).data(""id"");
                $(""#dialog-send-survey"").dialog(""open"");
            }
            else {
                $(this).data(""wassend"", ""True"");
                $(this).html(""<i class='fa fa-share-square' aria-hidden='true'></i> "" + $(this).html());
                $.ajax({
                    type: ""POST"",
                    url: RQ_URL + '/Tickets/SendSurveyEmail',
                    dataType: ""html"",
                    data: {
                        ticketId: ticketId,
                        id: $(this).data(""id""),
                    },
                    success: function (g) {
                        if ($("".ticket-survey-global"").find("".ticket-surveys"").length == 0) {
                            $("".ticket-survey-global"").append(""<div class='ticket-surveys'></div>"");
                        }
                        $("".ticket-surveys"").append(""<div class='ticket-survey'>"" + g + ""</div>"");
                    },
                    error: function (error) { alert(error.responseText); }
                });
            }
        });

        $('#ticket-link').popover({
            content: '<div><span class=""ticket-link-url"">' + ticketUrl + '</span></div><div id=""ticket-link-copied"" style=""color: green;"" class=""margin-top""><i class=""fa fa-check""></i> ");

            
            #line 913 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                                                                                                                                              // The popover content is HTML holding ticketUrl and
                                                                                                                                                                              // a green copied notice from the CopiedToClipboard
                                                                                                                                                                              // resource; trigger manual means it appears only
                                                                                                                                                                              // through the click handler below.
                                                                                                                                                                              Write(LocalResources.Tickets._TicketView_Toolbar.CopiedToClipboard);

            
            #line default
            #line hidden
// Once shown, the URL text is selected with selectText. The click handler shows the popover and
// shows the copied notice only when copyToClipboard returns true. Both it and clicks inside any
// popover stop propagation, because the html click handler hides the popover on every click that
// reaches the document root.
WriteLiteral(@"</div>',
            title: $(this).attr(""title""),
            placement: 'bottom',
            trigger: 'manual',
            html: true,
        }).on('shown.bs.popover', function () {
            $('.ticket-link-url').selectText();
        });

        $('#ticket-link').on('click', function (event) {
            $('#ticket-link').popover('show');

            if (copyToClipboard(ticketUrl))
            {
                $('#ticket-link-copied').show();
            }
            else
            {
                $('#ticket-link-copied').hide();
            }

            event.stopPropagation(); //to prevent $('html').click
        });

        $('html').click(function () {
            $('#ticket-link').popover('hide');
        });

        $(""body"").on(""click"", "".popover"", function (event) {
            event.stopPropagation(); //to prevent $('html').click
        });

        // -------------------pdfexport
        $('#ticketViewDiv').on(""click"", ""#btPdfExport"", function () {
            window.location = RQ_URL + '/Tickets/ExportDetail/' + '");

            
            #line 947 "..\..\Views\Tickets\_Toolbar.cshtml"
                                                            // Writes TicketREF through Write, so it is
                                                            // HTML-encoded inside the JavaScript string. The
                                                            // handler is delegated from ticketViewDiv, so it
                                                            // still fires if the button is replaced inside that
                                                            // container.
                                                            Write(Model.TicketViewResult.ticket.TicketREF);

            
            #line default
            #line hidden
// Back writes backtoticketlist into hiddenActionTicketView and then submits ticketViewForm, so the
// return to the list goes through a form post instead of a link. The keydown handler treats Ctrl
// or Cmd with key code 67, the C key, as copy and selects textareaToCopyToClipboard before the
// browser copies. Refresh is a plain reload. The send-to-email dialog is created here, appended to
// ticketViewForm, and stays closed until a send-to-email link opens it.
WriteLiteral(@"';
        });
        // ------------ back button
        $(""#btBackToTicketList"").click(function () {
            $('#hiddenActionTicketView').val('backtoticketlist');
            $(""#ticketViewForm"").submit();
        });


        $(document).on('keydown', function (ev) {
            if ((ev.ctrlKey || ev.metaKey) && ev.keyCode == 67) {
                $('#textareaToCopyToClipboard').select();
                // NOTE: we can execute ev.preventDefault() which will stop copy event from executing too
            }
        });

        // ------------ refresh button
        $(""#btRefreshTicket"").click(function () {
            location.reload();
        });

        $(""#dialog-send-to-email"").dialog({
            autoOpen: false,
            resizable: false,
            appendTo: ""#ticketViewForm"",
            width: ""auto"",
            height: ""auto"",
            modal: true,
            buttons: {
                """);

            
            #line 980 "..\..\Views\Tickets\_Toolbar.cshtml"
           // The Send caption is written from GlobalResources into the button object key when the
           // page renders.
           Write(GlobalResources.Global.Send);

            
            #line default
            #line hidden
// Send clears all three error labels, then checks in order: a blank To after trimming shows only
// the To error, otherwise a blank subject shows only the subject error, and only then does it
// post. The body is the editor's HTML from tinyMCE. OnAjaxComplete runs in the success callback
// and again in always; success closes the dialog and reloads, while a false success shows
// data.message in lbSendToEmailError.
WriteLiteral(@""": function () {
                    var toAddresses = $('#tbSendToEmailToAddresses').val();
                    var subject = $('#tbSendToEmailSubject').val();
                    $('#lbSendToEmailToAddressesError').hide();
                    $('#tbSendToEmailSubjectError').hide();
                    $('#lbSendToEmailError').hide();

                    if (!toAddresses.trim()) {
                        $('#lbSendToEmailToAddressesError').show();
                    }
                    else if (!subject.trim()) {
                        $('#tbSendToEmailSubjectError').show();
                    }
                    else {
                        OnAjaxBegin(Localization_SendingEmailPleaseWait);

                        $.post(
                        RQ_URL + '/Tickets/SendToEmail',
                        {
                            ticketId: ticketId,
                            toAddresses: toAddresses,
                            subject: subject,
                            bodyHtml: window.tinyMCE.get('tbSendToEmailBody').getContent(),
                        },
                        function (data) {
                            OnAjaxComplete();

                            if (data.success) {
                                $(""#dialog-send-to-email"").dialog(""close"");
                                location.reload(); //to update ticket sysmessages
                            }
                            else {
                                $('#lbSendToEmailError').text(data.message);
                                $('#lbSendToEmailError').show();
                            }
                        },
                        ""json""
                        )
                        .fail(function (error) { alert(error.responseText); })
                        .done(function () { })
                        .always(function () { OnAjaxComplete(); });
                    }
                },
                """);

            
            #line 1032 "..\..\Views\Tickets\_Toolbar.cshtml"
           Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Opening export to email hides old errors, opens the dialog and posts ticketREF to
// SendToEmailLoadMessages, putting the returned HTML into the editor and then focusing To. The
// watch button posts its data-start value to TicketWatch and reloads. The email and comment
// buttons switch the new-message area to full mode if it is hidden, then scroll to liNewMessage
// minus 85 pixels, so an offset of 1200 scrolls to 1115. Archive posts the archived flag and
// reloads; a failed request removes the overlay and alerts.
WriteLiteral(@""": function () {
                    $(this).dialog(""close"");
                }
            }
        });

        $("".send-to-email"").click(function () {
            $('#lbSendToEmailToAddressesError').hide();
            $('#tbSendToEmailSubjectError').hide();
            $('#lbSendToEmailError').hide();
            $(""#dialog-send-to-email"").dialog(""open"");

            $.post(
            RQ_URL + '/Tickets/SendToEmailLoadMessages',
            { ticketREF: ticketREF },
            function (data) {
                window.tinyMCE.get('tbSendToEmailBody').setContent(data);
            },
            ""json""
            )
            .fail(function (error) { alert(error.responseText); })
            .done(function () {
                $('#tbSendToEmailToAddresses').focus();
            });

        });

        $(""#btWatchTicket"").click(function () {
            OnAjaxBegin();

            $.post(
            RQ_URL + '/Tickets/TicketWatch',
            {
                ticketId: ticketId,
                start: $(this).data('start'),
            },
            function (data) {
                location.reload(); //to update buttons
            },
            ""json""
            )
            .fail(function (error) { alert(error.responseText); })
            .done(function () { })
            .always(function () { /*OnAjaxComplete();*/ });
        });

        $("".aChangeSubmitterOrCustomer"").click(function () {
            OpenChangeSubmitterOrCustomerDialog();
        });

        InitSendToEmailTinyMCE();

        $(""#btMerge"").click(function () {
            OpenMergeTicketsDialog([ticketId]);
        });

        $("".aArchive"").click(function () {
            Archive(true);
        });

        $("".aUnarchive"").click(function () {
            Archive(false);
        });

        $(""#btEmailFocus"").click(function () {
            if (!$('#newMessageFull').is(':visible')) {
                SwitchNewMessageToFullMode();
            }

            var offset = $(""#liNewMessage"").offset().top - 85;

            $('html,body').animate({
                scrollTop: offset
            });

            SwitchToEmail();
        });

        $(""#btReplyFocus"").click(function () {
            if (!$('#newMessageFull').is(':visible')) {
                SwitchNewMessageToFullMode();
            }

            var offset = $(""#liNewMessage"").offset().top - 85;

            $('html,body').animate({
                scrollTop: offset
            });

            SwitchToComment(privateMessage); //private necham jak je
        });

        $(""#btAddStickyNote"").click(function () {
            AddNewStickyNote();
        });


    });

    function Archive(archived) {
        OnAjaxBegin(Localization_LoadingPleaseWait);

        $.post(
        RQ_URL + '/Tickets/Archive',
        {
            ticketId: ticketId,
            archived: archived,
        },
        function (result) {
            location.reload(); //to update ticket sysmessages, etc...
        },
        ""json""
        )
        .fail(function (error) { OnAjaxComplete(); alert(error.responseText); })
        .done(function () { })
        .always(function () { });
    }



</script>
");

        }
    }
}
