/*
 * Renders the operator chat dashboard page. It has a history link, two Bootstrap tabs (active
 * chats and the waiting queue), hidden dialog containers, and Knockout HTML templates for the chat
 * list, chat detail and side panels. Server-side code only fills in localized labels, resource
 * URLs with a version query string, and the ticket types enabled in configuration. Every data-bind
 * expression is evaluated later in the browser against the view model that the "vmhead" section
 * binds once the DOM is ready. Element ids and template names written here must therefore match
 * the ones that script and the templates look up.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.WebPages;

    using Requestor.Application.Core.Config;
    using Requestor.Application.Core.Localization;
    using Requestor.Domain.Model.Enumerations;

    using Chat = LocalResources.Chat;
    using _Chat = LocalResources.Chat._Chat;

    /// <summary>
    /// Page type for the chat dashboard view, with a dynamic model; all output is produced by
    /// Execute.
    /// </summary>
    public class _Page_Views_Chat_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        public _Page_Views_Chat_Index_cshtml() {
        }

        /// <summary>
        /// Casts the current HttpContext application object to global_asax; the cast throws
        /// InvalidCastException if the running application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Writes the page body strictly in document order. The two DefineSection blocks at the end
        /// only register content, and the layout emits it where it renders those sections.
        /// </summary>
        public override void Execute() {
WriteLiteral("\r\n");

    // Title is read by the layout, and setting Layout makes everything written below become the
    // body of the shared layout.
    ViewBag.Title = "Chat";
    Layout = "~/Views/Shared/_Layout.cshtml";

    // Appended as "?ver=" to script and stylesheet URLs, so a changed value gives browsers a new
    // URL and they skip a cached copy.
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
    // Given to the partials as their ViewData. It is a fresh dictionary, so they get guestMode =
    // false but none of this page's ViewData entries such as Title.
    ViewDataDictionary viewData = new ViewDataDictionary { { "guestMode", false } };

WriteLiteral("\r\n\r\n\r\n<p");

WriteLiteral(" class=\"right\"");

WriteLiteral(" style=\"margin-bottom: 0px; margin-top: 0px;\"");

WriteLiteral(">\r\n    <a");

// Resolves the History action of the current controller into the link's href.
WriteAttribute("href", Tuple.Create(" href=\"", 412), Tuple.Create("\"", 450)
, Tuple.Create(Tuple.Create("", 419), Tuple.Create<System.Object, System.Int32>(Url.Action("History", new { })
, 419), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-history\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

        Write(_Chat.History);

WriteLiteral("\r\n    </a>\r\n</p>\r\n\r\n<ul");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(" role=\"tablist\"");

WriteLiteral(">\r\n    <li");

WriteLiteral(" class=\"active\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" href=\"#tab_a\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" class=\"chat-tab\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-comments\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            <span");

WriteLiteral(" class=\"chat-tab-text\"");

WriteLiteral(">");

                             Write(_Chat.Active);

WriteLiteral("</span>\r\n            <div");

WriteLiteral(" id=\"chatAcceptedTab\"");

WriteLiteral(" class=\"chat-tab-sum label-success\"");

// Knockout keeps this badge equal to the number of accepted chats, so it updates without reloading
// the page.
WriteLiteral(" data-bind=\"text: acceptedByAnybodyChatItems().length\"");

WriteLiteral("></div>\r\n        </a>\r\n    </li>\r\n    ");

WriteLiteral("\r\n    <li>\r\n        <a");

WriteLiteral(" href=\"#tab_c\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" class=\"chat-tab\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-users\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            <span");

WriteLiteral(" class=\"chat-tab-text\"");

WriteLiteral(">");

                             Write(_Chat.Queue);

WriteLiteral("</span>\r\n            <div");

WriteLiteral(" id=\"chatQueueTab\"");

WriteLiteral(" class=\"chat-tab-sum  label-warning\"");

// The queue badge counts waitingChatItems the same way the active badge counts accepted chats.
WriteLiteral(" data-bind=\"text: waitingChatItems().length\"");

WriteLiteral("></div>\r\n        </a>\r\n    </li>\r\n</ul>\r\n\r\n<div");

// Hidden container for choosing the operator to pass a chat on to. The vmhead script binds it
// separately by this id, and the item menu opens it through
// chatDashboard.openSelectOperatorDialog.
WriteLiteral(" id=\"dialog-selectOperator\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1833), Tuple.Create("\"", 1890)
, Tuple.Create(Tuple.Create("", 1841), Tuple.Create<System.Object, System.Int32>(_Chat.ChooseOperatorToPassOn
, 1841), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\'loading-32 middle\'");

// The spinner shows only while operatorsOfChatProfile is exactly null, meaning not yet loaded. An
// empty array hides it and leaves an empty select.
WriteLiteral(" data-bind=\"visible: operatorsOfChatProfile() === null\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" style=\"padding: 10px; min-height: 100px; max-height: 300px; overflow: auto;\"");

WriteLiteral(" class=\"control-round-box\"");

WriteLiteral(">\r\n        <select");

WriteLiteral(" style=\"width: 100%;\"");

// select2 displays each operator's operatorData but stores its userProviderKey in
// selectedOperator. Both the dropdown rows and the chosen value are drawn by
// chatDashboard.operatorTemplate.
WriteLiteral(" data-bind=\"value: selectedOperator, valueAllowUnset: false, options: operatorsOfCha" +
"tProfile, optionsText: \'operatorData\', optionsValue: \'userProviderKey\', select2: " +
"{ placeholder: \'Vyber operatora...\', allowClear: false, templateResult: chatDash" +
"board.operatorTemplate, templateSelection: chatDashboard.operatorTemplate}\"");

WriteLiteral("></select>\r\n    </div>\r\n</div>\r\n\r\n<div");

// Dialog for closing a chat, opened from the item menu through
// chatDashboard.openRefuseConfirmationDialog. It offers linking to a new ticket, linking to an
// existing ticket, or no link.
WriteLiteral(" id=\"dialog-refuseConfirmation\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2572), Tuple.Create("\"", 2618)
, Tuple.Create(Tuple.Create("", 2580), Tuple.Create<System.Object, System.Int32>(_Chat.ClosingChat
, 2580), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral(">\r\n    <h3>");

   Write(_Chat.ClosingChatAndCreatingLinkInfo);

WriteLiteral("</h3>\r\n    <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("        ");

   Write(_Chat.HostClosingInfoInfo);

WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"flex-center-container margin-top-big\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"flex-child\"");

WriteLiteral(">\r\n            <p>\r\n");

                    // Collects the ticket types that configuration allows, always in the order
                    // EndUserTicket, Incident, ServiceRequest. That order fixes the dropdown order
                    // and which type First() returns.
                    var allowedTicketTypes = new List<TicketTypeEnum>();
                    if (RequestorConfig.loadedConfig.AllowEndUserTickets)
                    {
                        allowedTicketTypes.Add(TicketTypeEnum.EndUserTicket);
                    }
                    if (RequestorConfig.loadedConfig.AllowIncidents)
                    {
                        allowedTicketTypes.Add(TicketTypeEnum.Incident);
                    }
                    if (RequestorConfig.loadedConfig.AllowServiceRequests)
                    {
                        allowedTicketTypes.Add(TicketTypeEnum.ServiceRequest);
                    }

WriteLiteral("\r\n\r\n");

                // The count picks the control. For example, if only AllowIncidents is set, the
                // list is [Incident], one button is written and its data-ticket-type holds the
                // enum name "Incident". With two or three types a dropdown is written. With none,
                // no new-ticket control appears at all.
                if (allowedTicketTypes.Count == 1)
                {

WriteLiteral("                <button");

WriteLiteral(" type=\"button\"");

// The class aRefuseSessionAndNewTicket, shared with the dropdown links below, lets one script
// handler serve both layouts; it reads the chosen type from data-ticket-type.
WriteLiteral(" class=\"btn btn-default aRefuseSessionAndNewTicket\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral(" data-ticket-type=\"");

                                                                                                                   // Writing an enum value outputs its name, so the
                                                                                                                   // attribute carries the member name, not its number.
                                                                                                                   Write(allowedTicketTypes.First());

WriteLiteral("\"");

WriteLiteral("> ");

                                                                                                                                                  Write(_Chat.ClosePlusNewLink);

WriteLiteral("</button>\r\n");

                }
                else if (allowedTicketTypes.Count > 1)
                {

WriteLiteral("                    <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default dropdown-toggle\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

                       Write(_Chat.ClosePlusNewLink);

WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                        </button>\r\n                        <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n");

                            // One menu link per allowed type; the visible label comes from
                            // Languages.GetText for that type, while data-ticket-type keeps the
                            // enum name.
                            foreach (var type in allowedTicketTypes)
                            {

WriteLiteral("                                <li><a");

WriteLiteral(" class=\"aRefuseSessionAndNewTicket\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" data-ticket-type=\"");

                                                                                       Write(type);

WriteLiteral("\"");

WriteLiteral(">");

                                                                                                  Write(Languages.GetText(type));

WriteLiteral("</a></li>\r\n");

                            }

WriteLiteral("                        </ul>\r\n                    </div>\r\n");

                }

// The existing-ticket and no-link buttons are written whatever ticket types are configured; script
// finds them by their ids.
WriteLiteral("            </p>\r\n            <p><button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btRefuseSessionAndExistingTicket\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral("> ");

                                                                                                                                                                      Write(_Chat.ClosePlusExistingLink);

WriteLiteral("</button></p>\r\n            <p><button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btRefuseSession\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral("> ");

                                                                                                                                                         Write(_Chat.CloseWithoutLink);

WriteLiteral("</button></p>\r\n            <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

           Write(_Chat.DelayLinkInfo);

WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

// Written empty with only a localized title; this page puts no content inside it.
WriteLiteral(" id=\"dialog-chatTicketRelation\"");

WriteLiteral(" class=\"hidden\"");

// The title comes from the nested Chat.History resources, reached through the Chat alias, not from
// _Chat.
WriteAttribute("title", Tuple.Create(" title=\"", 5573), Tuple.Create("\"", 5622)
, Tuple.Create(Tuple.Create("", 5581), Tuple.Create<System.Object, System.Int32>(Chat.History.LinkToTicket
, 5581), false)
);

WriteLiteral(">\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"tab-content\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"tab-pane chat-tab-pane active\"");

WriteLiteral(" id=\"tab_a\"");

WriteLiteral(">\r\n        <div");

// Inline display:none keeps this block hidden until Knockout applies bindings, so unbound markup
// does not flash. This condition, the spinner's isLoading and the empty-state condition below are
// mutually exclusive, so exactly one of the three shows.
WriteLiteral(" data-bind=\"visible: !isLoading() && acceptedByAnybodyChatItems().length > 0\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"chat-left-box\"");

// The three columns each iterate the same acceptedByAnybodyChatItems array with different
// templates, so the nth entry in every column belongs to the same session.
WriteLiteral(" data-bind=\"template: { name: \'chatItemTemplate\', foreach: acceptedByAnybodyChatItems }\"");

WriteLiteral(">\r\n\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"chat-center-box tab-content\"");

// Every session gets a detail pane, but each pane is "active" only when its sessionId equals
// selectedSessionId, so one is visible at a time.
WriteLiteral(" data-bind=\"template: { name: \'chatDetailTemplate\', foreach: acceptedByAnybodyChatItems }\"");

WriteLiteral(">\r\n\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-content chat-right-box\"");

WriteLiteral(" data-bind=\"template: { name: \'chatMetaInfoTemplate\', foreach: acceptedByAnybodyChatItems }\"");

WriteLiteral(">\r\n\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\'loading-32\'");

WriteLiteral(" data-bind=\"visible: isLoading\"");

WriteLiteral(" style=\"margin-top: 52px;\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"center\"");

WriteLiteral(" style=\"width:400px; display: none;\"");

// Shown only after loading ends with zero accepted chats.
WriteLiteral(" data-bind=\"visible: !isLoading() && acceptedByAnybodyChatItems().length === 0\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"nothing-help-box\"");

WriteLiteral(" style=\"width:400px; height: 10em;display: flex;align-items: center;justify-content:" +
" center;\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-comments\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

               Write(_Chat.NoOngoingChat);

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane chat-tab-pane\"");

WriteLiteral(" id=\"tab_c\"");

WriteLiteral(">\r\n        <table");

WriteLiteral(" class=\"table table-bordered table-background-header\"");

// Same visibility pattern as the active tab: the table needs loading finished and at least one
// waiting chat, and it starts hidden until bound.
WriteLiteral(" data-bind=\"visible: !isLoading() && waitingChatItems().length > 0\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">\r\n            <thead>\r\n                <tr>\r\n                    <th>");

                   Write(_Chat.Guest);

WriteLiteral("</th>\r\n                    <th>");

                   Write(_Chat.Location);

WriteLiteral("</th>\r\n                    <th>");

                   Write(_Chat.Message);

WriteLiteral("</th>\r\n                    <th>");

                   Write(_Chat.Time);

WriteLiteral("</th>\r\n                    <th>");

                   Write(_Chat.ChatProfile);

WriteLiteral("</th>\r\n                    <th>");

                   Write(_Chat.Action);

WriteLiteral("</th>\r\n                </tr>\r\n            </thead>\r\n            <tbody");

WriteLiteral(" data-bind=\"foreach: waitingChatItems\"");

// Inside "with: guestUserSession()", names such as User and Session resolve against that object,
// not against the queue item.
WriteLiteral(">\r\n                <tr>\r\n                    <!-- ko with: guestUserSession() -->\r\n     " +
"               <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

WriteLiteral(">\r\n                        <!-- ko if: Session.ExternalGuest -->\r\n                    " +
"    <i");

WriteLiteral(" class=\"fab fa-facebook-messenger\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        <!-- /ko -->\r\n                        <span");

WriteLiteral(" data-bind=\"text: User.FullName\"");

WriteLiteral("></span>\r\n                    </td>\r\n                    <!-- ko with: User.LastC" +
"onnection -->\r\n                    <!-- ko with: Geo -->\r\n                    <td" +
"");

WriteLiteral(" style=\"vertical-align: middle;\"");

// Builds "City, Region, Country"; for City A, Region B, Country C it shows "A, B, C". The ifnot
// branch below writes "-" when Geo is missing.
WriteLiteral(" data-bind=\"text: \'{0}, {1}, {2}\'.format(City, Region, Country)\"");

WriteLiteral("></td>\r\n                    <!-- /ko -->\r\n                    <!-- ko ifnot: Ge" +
"o -->\r\n                    <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

// For external guests an extra cell with an icon and channel name is added to the row.
WriteLiteral(">-</td>\r\n                    <!-- /ko -->\r\n                    <!-- /ko -->\r\n   " +
"                 <!-- ko if: Session.ExternalGuest -->\r\n                    <" +
"td");

WriteLiteral(" style=\"vertical-align: middle;\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fab fa-facebook-messenger\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        <span>Facebook Messenger</span>\r\n                    <" +
"/td>\r\n                    <!-- /ko -->\r\n                    <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

// Three cases. With no waiting message the cell is empty. An ATTACHMENTS message shows the
// localized Attachment label, which is inserted server-side into the binding expression. Any other
// message shows its Text as HTML.
WriteLiteral(" data-bind=\"html: Session.WaitingMessage ? Session.WaitingMessage.Type !== chat" +
"Utils.ChatMessageTypeEnum.ATTACHMENTS ? Session.WaitingMessage.Text : \'");

                                                                                                                        Write(_Chat.Attachment);

WriteLiteral("\' : \'\'\"");

WriteLiteral("></td>\r\n                    <!-- /ko -->\r\n                    <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

WriteLiteral(" data-bind=\"text: humanizedWaitingDuration\"");

WriteLiteral("></td>\r\n                    <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

WriteLiteral(" data-bind=\"text: chatProfile ? chatProfile.Name : \'?\'\"");

WriteLiteral("></td>\r\n                    <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

// The buttons depend on getMyAttitude, which the strict comparisons treat as three states: true,
// false or null. This first accept button, which passes true to acceptSession, appears only when
// someone has already accepted the chat and the current operator's attitude is not true.
WriteLiteral(">\r\n                        <!-- ko if: $root.isAcceptedByAnybody(session()) && $r" +
"oot.getMyAttitude(session()) !== true -->\r\n                        <button");

WriteLiteral(" class=\"btn btn-sm chat-event-item-button\"");

// Every action button here is disabled and loses its colour class when
// chatItemIsBeyondChatProfileLimit reports the item over its limit. The check uses this item's
// chat profile group, looked up by chatProfile.Key in chatItemsByChatProfile.
WriteLiteral(" data-bind=\"css: { \'btn-success\': !chatUtils.chatItemIsBeyondChatProfileLimit($da" +
"ta, $root.chatItemsByChatProfile()[$data.chatProfile.Key]) }, enable: !chatUtils" +
".chatItemIsBeyondChatProfileLimit($data, $root.chatItemsByChatProfile()[$data.ch" +
"atProfile.Key]), click: function() { $root.acceptSession(session().SessionId, tr" +
"ue, null);}\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-check\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            <span>");

                           Write(_Chat.Accept);

WriteLiteral("</span>\r\n                        </button>\r\n                        <!-- /ko -->\r\n   " +
"                     <!-- ko if: chatSession.getMyAttitudeText(session(), $roo" +
"t) -->\r\n                        <button");

// The second accept button, which passes false, appears whenever getMyAttitudeText returns a
// truthy label, and it shows that label as its text.
WriteLiteral(" class=\"btn btn-sm chat-event-item-button\"");

WriteLiteral(" data-bind=\"css: { \'btn-success\': !chatUtils.chatItemIsBeyondChatProfileLimit($da" +
"ta, $root.chatItemsByChatProfile()[$data.chatProfile.Key]) }, enable: !chatUtils" +
".chatItemIsBeyondChatProfileLimit($data, $root.chatItemsByChatProfile()[$data.ch" +
"atProfile.Key]), click: function() { $root.acceptSession(session().SessionId, fa" +
"lse, null);}\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-check\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            <span");

WriteLiteral(" data-bind=\"text: chatSession.getMyAttitudeText(session(), $root)\"");

WriteLiteral("></span>\r\n                        </button>\r\n                        <!-- /ko -->\r\n   " +
"                     <!-- ko if: $root.getMyAttitude(session()) !== false -->" +
"\r\n                        <button");

WriteLiteral(" class=\"btn btn-sm chat-event-item-button\"");

WriteLiteral(" data-bind=\"css: { \'btn-warning\': !chatUtils.chatItemIsBeyondChatProfileLimit($da" +
"ta, $root.chatItemsByChatProfile()[$data.chatProfile.Key]) }, enable: !chatUtils" +
".chatItemIsBeyondChatProfileLimit($data, $root.chatItemsByChatProfile()[$data.ch" +
"atProfile.Key]), click: function() { $root.refuseSession(session(), false, null)" +
";}\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            <span>");

                           Write(_Chat.Ignore);

WriteLiteral("</span>\r\n                        </button>\r\n                        <button");

WriteLiteral(" class=\"btn btn-sm chat-event-item-button\"");

WriteLiteral(" data-bind=\"css: { \'btn-danger\': !chatUtils.chatItemIsBeyondChatProfileLimit($data" +
", $root.chatItemsByChatProfile()[$data.chatProfile.Key]) }, enable: !chatUtils.ch" +
"atItemIsBeyondChatProfileLimit($data, $root.chatItemsByChatProfile()[$data.chatP" +
"rofile.Key]), click: function() { $root.refuseSession(session(), true, null);}\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            <span>");

                           Write(_Chat.Refuse);

WriteLiteral("</span>\r\n                        </button>\r\n                        <!-- /ko -->\r\n" +
"                    </td>\r\n                </tr>\r\n            </tbody>\r\n     " +
"   </table>\r\n        <div");

WriteLiteral(" class=\'loading-32\'");

WriteLiteral(" data-bind=\"visible: isLoading\"");

WriteLiteral(" style=\"margin-top: 52px;\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"center\"");

WriteLiteral(" style=\"width:400px; display: none;\"");

WriteLiteral(" data-bind=\"visible: !isLoading() && waitingChatItems().length === 0\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"nothing-help-box\"");

WriteLiteral(" style=\"width:400px; height: 10em;display: flex;align-items: center;justify-content:" +
" center;\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-users\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

               Write(_Chat.NoWaitingChat);

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script");

// A text/html script is not run by the browser. Knockout uses its content as the template named by
// this id, which must match the name in the data-bind above.
WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"chatItemTemplate\"");

// Clicking an item selects it only when it is not already selected. Unread previews and the
// counter appear only for chats whose attitude is true and which are not selected. In the menu,
// Ignore needs attitude null, Pass on and Close need true, and PDF export is always offered.
WriteLiteral(">\r\n    <div style=\"position: relative;\">\r\n        <div class=\"chat-item\" data-bind=\"c" +
"lick: function(data, event) { if ($root.selectedSessionId() !== sessionId) $root" +
".selectChatItem(sessionId, true, true); }, css: { \'chat-item-selected\': $root.se" +
"lectedSessionId() === sessionId }\">\r\n            <div data-bind=\"style: {backgr" +
"oundColor: !session().ExternalGuest || guestUserSession().User.ImageUrl ? \'grey\'" +
" : null,  backgroundImage: guestUserSession().User.ImageUrl ? \'url(\\\'\' + guestUs" +
"erSession().User.ImageUrl + \'\\\')\' : \'initial\' }, class: !session().ExternalGue" +
"st || guestUserSession().User.ImageUrl ? \'chat-avatar\' : \'chat-facebook-avatar\'\">" +
"\r\n                <!-- ko ifnot: guestUserSession().User.ImageUrl -->\r\n         " +
"       <i data-bind=\"class: !session().ExternalGuest ? \'fa fa-user-o\' : \'fab fa-fa" +
"cebook-messenger\'\" aria-hidden=\"true\"></i>\r\n                <!-- /ko -->\r\n      " +
"      </div>\r\n            <div class=\"chat-item-info\">\r\n                <strong>" +
"<span data-bind=\"text: guestUserSession().User.FullName\"></span></strong>\r\n      " +
"          <!-- ko if: viewModel() && viewModel().lastUnspottedMessage() && $ro" +
"ot.getMyAttitude(session()) === true && $root.selectedSessionId() !== sessionId " +
"-->\r\n                <span data-bind=\"html: viewModel().lastUnspottedMessage()." +
"Text\"></span>\r\n                <!-- /ko -->\r\n            </div>\r\n        </di" +
"v>\r\n        <!-- ko if: viewModel() && viewModel().unspottedEventsCounter() >" +
" 0 && $root.getMyAttitude(session()) === true && $root.selectedSessionId() !== s" +
"essionId -->\r\n        <div class=\"chat-item-unspotted-counter\">\r\n            " +
"<span data-bind=\"text: viewModel().unspottedEventsCounter()\"></span>\r\n        </" +
"div>\r\n        <!-- /ko -->\r\n        <div class=\"chat-item-actions\">\r\n          " +
"  <button class=\"btn btn-default btn-xs\" data-toggle=\"dropdown\" data-bind=\"click: " +
"function(data, event) { if ($root.selectedSessionId() !== sessionId) $root.select" +
"ChatItem(sessionId, true, true) }\">\r\n                <i class=\"fa fa-caret-dow" +
"n\" aria-hidden=\"true\"></i>\r\n            </button>\r\n            <ul class=\"dro" +
"pdown-menu dropdown-menu-right\" role=\"menu\">\r\n                <!-- ko if: ch" +
"atSession.getMyAttitudeText(session(), $root) -->\r\n                <li data-" +
"bind=\"click: function() { $root.acceptSession(session().SessionId, false, null)" +
";}\">\r\n                    <a href=\"#\">\r\n                        <i class=\"fa fa" +
"-check\" aria-hidden=\"true\"></i>\r\n                        <span data-bind=\"text" +
": chatSession.getMyAttitudeText(session(), $root)\"></span>\r\n                 " +
"   </a>\r\n                </li>\r\n                <!-- /ko -->\r\n                <" +
"!-- ko if: $root.getMyAttitude(session()) === null -->\r\n                <li d" +
"ata-bind=\"click: function() { $root.refuseSession(session(), false, null);}\">" +
"\r\n                    <a href=\"#\"><i class=\"fa fa-times\" aria-hidden=\"true\"></i>" +
" ");

                                                     // Server-side label placed inside the client
                                                     // template; every session's menu shows the same
                                                     // text.
                                                     Write(_Chat.Ignore);

WriteLiteral("</a>\r\n                </li>\r\n                <!-- /ko -->\r\n                <!-- k" +
"o if: $root.getMyAttitude(session()) === true -->\r\n                <li onc" +
"lick=\"chatDashboard.openSelectOperatorDialog();\">\r\n                    <a href=\"#" +
"\">");

                                                // Opens the select-operator dialog declared above,
                                                // which works on the chat currently selected in the
                                                // view model.
                                                Write(_Chat.PassOn);

WriteLiteral("</a>\r\n                </li>\r\n                <li onclick=\"chatDashboard.openRefus" +
"eConfirmationDialog();\">\r\n                    <a href=\"#\">");

                                                Write(_Chat.Close);

WriteLiteral("</a>\r\n                </li>\r\n                <!-- /ko -->\r\n                <li dat" +
"a-bind=\"click: $root.exportSelectedChatSessionToPDF\">\r\n                    <a href=" +
"\"#\">\r\n                        <i class=\"fa fa-file-pdf-o\" aria-hidden=\"true\"></i>" +
" ");

                                                                 Write(_Chat.ExportToPDF);

WriteLiteral("\r\n                    </a>\r\n                </li>\r\n            </ul>\r\n        </div>" +
"\r\n    </div>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"chatDetailTemplate\"");

WriteLiteral(">\r\n    <div class=\"tab-pane\" data-bind=\"css: { active: $root.selectedSessionId() =" +
"== sessionId }\">\r\n        <!-- ko with: viewModel -->\r\n");

   // The partial's markup becomes part of the detail template, so its bindings run inside "with:
   // viewModel" for each session. It receives the shared ViewData with guestMode false.
   Html.RenderPartial("_ChatOperatorContent", null, viewData);

WriteLiteral("\r\n        <!-- /ko -->\r\n    </div>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"chatMetaInfoTemplate\"");

// The form edit button shows only when attitude is true. clickBubble: false stops the click
// reaching the header, where the vmhead handler would otherwise also fold or unfold the block.
WriteLiteral(">\r\n    <div class=\"tab-pane\" data-bind=\"css: { active: $root.selectedSessionId() =" +
"== sessionId }\">\r\n        <!-- ko with: viewModel -->\r\n        <!-- ko if: f" +
"orm -->\r\n        <aside class=\"block rolled-up\">\r\n            <h2 class=\"bloc" +
"k-header\">\r\n                <span class=\"opener\">▼</span> ");

                                          Write(_Chat.Form);

WriteLiteral("\r\n                <!-- ko if: getMyAttitude() === true -->\r\n                <but" +
"ton style=\"float: right; position: relative; top: -2px;\" class=\"btn btn-default " +
"btn-xs\" data-bind=\"click: toggleFormEditMode, clickBubble: false, visible: !form" +
"EditMode()\">\r\n                    <i class=\"fa fa-edit\" aria-hidden=\"true\"></i>\r" +
"\n                </button>\r\n                <!-- /ko -->\r\n            </h2>\r" +
"\n            <div class=\"block-body\">\r\n");

           // Rendered with the shared ViewData, so the form partial also sees guestMode false.
           Html.RenderPartial("_ChatForm", null, viewData);

WriteLiteral("\r\n            </div>\r\n        </aside>\r\n        <!-- /ko -->\r\n        <!-- k" +
"o if: guestUserSession() -->\r\n        <aside class=\"block rolled-up\">\r\n    " +
"        <h2 class=\"block-header\">\r\n                <span class=\"opener\">▼</span>" +
" ");

                                  Write(_Chat.Info);

WriteLiteral("\r\n                <!-- ko if: session().ExternalGuest -->\r\n                <i " +
"style=\"float: right; position: relative;\" class=\"fab fa-facebook-messenger\" aria" +
"-hidden=\"true\"></i>\r\n                <!-- /ko -->\r\n            </h2>\r\n         " +
"   <div class=\"block-body\">\r\n");

           // This call passes no ViewData, so the partial gets the page's own ViewData rather than
           // the dictionary with guestMode.
           Html.RenderPartial("_ChatInfo");

// The audio/video block needs every listed condition truthy, including an active, non-external
// session and a truthy attitude.
WriteLiteral("\r\n            </div>\r\n        </aside>\r\n        <!-- ko if: chatProfileC" +
"allOptions() && clientMedia() && getMyAttitude() && session().IsActive && !sessi" +
"on().ExternalGuest -->\r\n        <aside class=\"block rolled-up\">\r\n            <h2" +
" class=\"block-header\"><span class=\"opener\">▼</span> ");

                                                                  Write(_Chat.AVCall);

WriteLiteral("</h2>\r\n            <div class=\"block-body\">\r\n");

           Html.RenderPartial("_ChatMediaControls", null, viewData);

WriteLiteral("\r\n            </div>\r\n        </aside>\r\n        <!-- /ko -->\r\n        <!" +
"-- /ko -->\r\n        <!-- /ko -->\r\n    </div>\r\n</script>\r\n\r\n");

// These partials are written after the main markup and receive the shared ViewData with guestMode
// false.
Html.RenderPartial("_ChatSessionContentTemplates", null, viewData);

WriteLiteral("\r\n");

Html.RenderPartial("_ChatFormTemplates", null, viewData);

WriteLiteral("\r\n");

Html.RenderPartial("_ChatOperatorDialogs", null, viewData);

WriteLiteral("\r\n\r\n");

// Content for the layout's "head" section: the dashboard script and helper script with the version
// query, Knockout validation settings, and chat styles.
DefineSection("head", () => {

WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19298), Tuple.Create("\"", 19367)
, Tuple.Create(Tuple.Create("", 19304), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/chat/view-ChatDashboard.js?ver=" + ver)
, 19304), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19414), Tuple.Create("\"", 19475)
, Tuple.Create(Tuple.Create("", 19420), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/textarea-helper.js?ver=" + ver)
, 19420), false)
);

WriteLiteral(" type=\"text/javascript\"");

// Validation messages are not inserted next to fields; invalid inputs are only marked with the
// form-input-invalid class.
WriteLiteral("></script>\r\n    <script>\r\n        \'use strict\';\r\n\r\n        ko.validation.ini" +
"t({\r\n            insertMessages: false,\r\n            decorateElementOnModifie" +
"d: true,\r\n            decorateInputElement: true,\r\n            errorsAsTitle:" +
" false,\r\n            errorElementClass: \'form-input-invalid\'\r\n        }, true" +
");\r\n    </script>\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 19834), Tuple.Create("\"", 19894)
, Tuple.Create(Tuple.Create("", 19841), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/chat-session.css?ver=" + ver)
, 19841), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <style>\r\n        .chat-messages-send-form > fieldset {\r\n            pa" +
"dding-top: 6px;\r\n            padding-bottom: 0px;\r\n        }\r\n\r\n        form.chat-f" +
"orm {\r\n            margin: 0;\r\n        }\r\n    </style>\r\n");

});

WriteLiteral("\r\n");

// Content for the layout's "vmhead" section. It runs on DOM ready, so the elements written above
// exist by then.
DefineSection("vmhead", () => {

// The header click handler is delegated from .chat-right-box, so blocks added later by templates
// also fold and unfold; it flips the arrow and slides the body. Bindings are applied to
// main-content and the two dialogs only when chatMainboard exists, each with the same subscribed
// view model. chatDashboard is then subscribed to that view model.
WriteLiteral("\r\n    <script>\r\n        \'use strict\';\r\n\r\n        $(function () {\r\n            $(\"." +
"chat-right-box\").on(\"click\", \".block.rolled-up .block-header\", function () {\r\n   " +
"             var blockbody = $(this).next($(\".block-body\"));\r\n                va" +
"r opener = $(this).find($(\".opener\"));\r\n                opener.text(opener.text()" +
" === \"▼\" ? \"►\" : \"▼\");\r\n                blockbody.slideToggle();\r\n            });\r\n" +
"\r\n            if (typeof chatMainboard !== \'undefined\') {\r\n                ko" +
".applyBindings(chatMainboard.getSubscribedViewModel(), document.getElementById(" +
"\'main-content\'));\r\n                ko.applyBindings(chatMainboard.getSubscribedVie" +
"wModel(), document.getElementById(\'dialog-selectOperator\'));\r\n                k" +
"o.applyBindings(chatMainboard.getSubscribedViewModel(), document.getElementById" +
"(\'dialog-guestHistory\'));\r\n                if (chatDashboard)\r\n                 " +
"   chatDashboard.subscribeViewModel(chatMainboard.getSubscribedViewModel());\r\n  " +
"          }\r\n        });\r\n    </script>\r\n");

});

WriteLiteral("\r\n");

        }
    }
}
