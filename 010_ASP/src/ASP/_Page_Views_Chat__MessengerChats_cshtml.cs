/*
 * Renders the signed-in user's messenger widget as HTML with Knockout bindings. Knockout switches
 * between a collapsed button and an expanded panel, and each shows the user's status, an
 * unread-event count and a ringing indicator. The server supplies only the current user's name and
 * avatar, the status drop-down partial and the localized search placeholder. The conversation
 * list, statuses and notifications are all built on the client from the view model bound to this
 * markup. Each conversation row fills in only after its visibility trigger fires, and pressing on
 * a row asks the root view model to create sessions.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    
    #line 2 "..\..\Views\Chat\_MessengerChats.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Chat\_MessengerChats.cshtml"
    using Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Chat\_MessengerChats.cshtml"
    using LocalResources.Chat;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Chat\_MessengerChats.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Chat\_MessengerChats.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Chat\_MessengerChats.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Chat\_MessengerChats.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Chat\_MessengerChats.cshtml"
    
    #line default
    #line hidden

using RequestorWebMVC.Models;

public class _Page_Views_Chat__MessengerChats_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatMessengerModel> {

#line hidden
protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(this.Context.ApplicationInstance));
    }
}

public override void Execute() {
WriteLiteral("    ");

    
    #line 1 "..\..\Views\Chat\_MessengerChats.cshtml"
// The current user is fetched once and reused for the header avatar key and the displayed full
// name, so rendering expects GetUser to return a user rather than null.
MembershipUserR currentUser = MembershipR.GetUser();

    
    #line default
    #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"imaginaryMessengerSession\"");

WriteLiteral(" style=\"width: 412px; height: 1px; background-color: brown; visibility: hidden;\"");

// The containerless Knockout block applies messengerSessionTemplate to each sighting item, taken
// in reversed array order, ahead of the widget markup.
WriteLiteral(">\r\n\r\n</div>\r\n<!-- ko template: {name: \'messengerSessionTemplate\', foreach: chatM" +
"essengerSightingItems().reverse()} -->\r\n<!-- /ko -->\r\n<div");

WriteLiteral(" id=\"messengerWidget\"");

WriteLiteral(" class=\"messenger-widget\"");

// The widget starts with display:none and becomes visible only once userStatus() holds a value, so
// nothing flashes before the bindings apply and a status arrives.
WriteLiteral(" data-bind=\"visible: userStatus() !== undefined\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"messengerButton\"");

WriteLiteral(" class=\"messenger-button dropup\"");

WriteLiteral(" style=\"display: none;\"");

// The button and the content panel test the same fragment key with opposite results, so exactly
// one of the two is visible at any time.
WriteLiteral(" data-bind=\"visible: !chatMessenger.loadMessengerFragmentIsMaximized(\'messengerConte" +
"nt_messengerButton\')\"");

WriteLiteral(">\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle bs-tooltip-html\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"color-indication\"");

// Three indicators share the status spot: the colored dot while userStatus() is an integer, the
// spinner while it is not and no error is set, and the warning triangle whenever userStatusError()
// is true.
WriteLiteral(" data-bind=\"visible: Number.isInteger(userStatus()), style: { backgroundColor: Num" +
"ber.isInteger(userStatus()) ? chatUtils.chatUserStatusEnum2Color(userStatus()) : " +
"\'initial\' }\"");

WriteLiteral("></div>\r\n            <i");

WriteLiteral(" class=\"fa fa-fw fa-spinner fa-spin fa-pulse\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"visible: !Number.isInteger(userStatus()) && !userStatusError() \"");

WriteLiteral("></i>\r\n            <i");

WriteLiteral(" class=\"fa fa-fw fa-exclamation-triangle\"");

WriteLiteral(" style=\"color: orangered; display: none;\"");

WriteLiteral(" data-bind=\"visible: userStatusError()\"");

WriteLiteral("></i>\r\n        </button>\r\n");


      
    #line 12 "..\..\Views\Chat\_MessengerChats.cshtml"
   // RenderPartial writes the status drop-down straight into the output at this point, so it lands
   // between the button and the Messenger label. The same partial is written again inside the
   // expanded panel header.
   Html.RenderPartial("~/Views/Chat/_MessengerStatusDropDownMenu.cshtml");

    
    #line default
    #line hidden
WriteLiteral("\r\n        <span");

WriteLiteral(" style=\"font-weight: bold; margin-left: 10px; margin-right: 10px;\"");

WriteLiteral(">Messenger</span>\r\n        <span");

// The total of unspotted events appears only when it is above zero; the phone icon beside it shows
// while any messenger session is ringing.
WriteLiteral(" data-bind=\"text: unspottedChatMessengerEventsSum, visible: unspottedChatMessenger" +
"EventsSum() > 0\"");

WriteLiteral(" class=\"sum-notification\"");

WriteLiteral("></span>\r\n        <i");

WriteLiteral(" class=\"fa fa-phone-volume call-notification\"");

WriteLiteral(" data-bind=\"visible: anyRingingChatMessengerSession\"");

WriteLiteral("></i>\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"messengerContent\"");

WriteLiteral(" class=\"messenger-content\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(" data-bind=\"visible: chatMessenger.loadMessengerFragmentIsMaximized(\'messengerCont" +
"ent_messengerButton\')\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"messenger-widget-head\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"messenger-status\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" style=\"position: relative;\"");

WriteLiteral(">\r\n");


          
    #line 19 "..\..\Views\Chat\_MessengerChats.cshtml"
           // The header avatar is keyed by the signed-in user's provider key, unlike the row
           // avatars further down, which receive no key.
           Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel {UserProviderKey = currentUser.UserProviderKey, Class="timeline-badge badge-small"});

    
    #line default
    #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"color-indication\"");

WriteLiteral(" style=\"position: absolute; right: 0; bottom: 0;\"");

WriteLiteral(" data-bind=\"visible: Number.isInteger(userStatus()), style: { backgroundColor: Num" +
"ber.isInteger(userStatus()) ? chatUtils.chatUserStatusEnum2Color(userStatus()) : " +
"\'initial\' }\"");

WriteLiteral("></div>\r\n                    <i");

WriteLiteral(" class=\"fa fa-fw fa-spinner fa-spin fa-pulse\"");

WriteLiteral(" style=\"position: absolute; right: 0; bottom: 0;\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"visible: !Number.isInteger(userStatus()) && !userStatusError()\"");

WriteLiteral("></i>\r\n                    <i");

WriteLiteral(" class=\"fa fa-fw fa-exclamation-triangle\"");

WriteLiteral(" style=\"position: absolute; right: 0; bottom: 0; color: orangered; display: none;" +
"\"");

WriteLiteral(" data-bind=\"visible: userStatusError()\"");

WriteLiteral("></i>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"dropdown\"");

WriteLiteral(">\r\n                    <span>");


                     // Write HTML-encodes the full name before it enters the markup.
                     Write(currentUser.FullName);

WriteLiteral("</span>\r\n                    <div");

WriteLiteral(" class=\"messenger-status-change dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" data-bind=\"text: Number.isInteger(userStatus()) ? chatUtils.chatUserStatusEnum2Na" +
"me(userStatus()) : \'\'\"");

WriteLiteral("></span>\r\n                        <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    </div>\r\n");


                      
    #line 28 "..\..\Views\Chat\_MessengerChats.cshtml"
               Html.RenderPartial("~/Views/Chat/_MessengerStatusDropDownMenu.cshtml");

    
    #line default
    #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <span");

WriteLiteral(" data-bind=\"text: unspottedChatMessengerEventsSum, visible: unspottedChatMessenger" +
"EventsSum() > 0\"");

WriteLiteral(" class=\"sum-notification\"");

WriteLiteral("></span>\r\n            <i");

WriteLiteral(" class=\"fa fa-phone-volume call-notification\"");

WriteLiteral(" data-bind=\"visible: anyRingingChatMessengerSession\"");

WriteLiteral("></i>\r\n            <div");

WriteLiteral(" class=\"messenger-widget-head-toolbox\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" id=\"messengerSettings\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                </a>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"messenger-filter\"");

WriteLiteral(">\r\n            <form>\r\n                <input");

// The textInput binding updates virtualMessengerSessionsFilter on each keystroke, not only on
// change or blur.
WriteLiteral(" data-bind=\"textInput: virtualMessengerSessionsFilter\"");

WriteLiteral(" type=\"search\"");

// WriteAttribute encodes the localized SearchUsers text and appends the literal entity &#8230;, so
// the placeholder ends with an ellipsis character.
WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 4392), Tuple.Create("\"", 4453)
, Tuple.Create(Tuple.Create("", 4406), Tuple.Create<System.Object, System.Int32>(_Chat.SearchUsers
, 4406), false)
, Tuple.Create(Tuple.Create("", 4446), Tuple.Create("&#8230;", 4446), true)
);

WriteLiteral(" name=\"search\"");

WriteLiteral(">\r\n            </form>\r\n        </div>\r\n        <ul");

WriteLiteral(" class=\"messenger-operators\"");

WriteLiteral(" data-bind=\"foreach: virtualMessengerSessionsArray\"");

// Each row gets its own visibilityTriggered observable, starting at false. The if binding on the
// li keeps the row's contents unrendered until that observable turns true, and min-height holds
// the empty row at 30px meanwhile.
WriteLiteral(">\r\n            <!--ko let: {visibilityTriggered: ko.observable(false)}-->\r\n      " +
"      <li");

WriteLiteral(" class=\"messenger-operator\"");

WriteLiteral(" style=\"min-height: 30px;\"");

// Pressing the mouse on a row calls $root.createMessengerUserSessionsIfNeeded, which Knockout's
// event binding passes the row's item as its first argument.
WriteLiteral(" data-bind=\"triggerWhenVisible: visibilityTriggered, if: visibilityTriggered, event" +
": { mousedown: $root.createMessengerUserSessionsIfNeeded }\"");

WriteLiteral(">\r\n\r\n                <div");

WriteLiteral(" style=\"position: relative; flex-shrink: 0;\"");

WriteLiteral(">\r\n                    <!-- ko with: Operator -->\r\n");


          
    #line 58 "..\..\Views\Chat\_MessengerChats.cshtml"
           // Inside the Operator context the avatar partial is written once on the server with
           // UseServerData false and no provider key, and Knockout repeats that markup for every
           // row.
           Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel {UseServerData = false, Class="timeline-badge badge-small"});

    
    #line default
    #line hidden
// The operator's live record is looked up by UserProviderKey in $root.users(). When users() is
// empty, the key is absent or the record is inactive, the dot turns darkgray and the tooltip reads
// 'Offline'.
WriteLiteral("\r\n                    <!-- /ko -->\r\n                    <!-- ko let: { operator" +
": $root.users() && $root.users()[Operator.UserProviderKey] } -->\r\n                 " +
"   <div");

WriteLiteral(" class=\"color-indication\"");

WriteLiteral(" style=\"position: absolute; right: 0; bottom: 0;\"");

WriteLiteral(" data-bind=\"style: { backgroundColor: operator && operator().IsActive ? chatUtils" +
".chatUserStatusEnum2Color(operator().Status) : \'darkgray\' }, tooltipbs: operator" +
" && operator().IsActive ? chatUtils.chatUserStatusEnum2Name(operator().Status) :" +
" \'Offline\'\"");

WriteLiteral("></div>\r\n                    <!-- /ko -->\r\n                </div>\r\n                " +
"&nbsp;\r\n\r\n                <div");

WriteLiteral(" style=\"flex: 1 1 auto; min-width: 0;\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" data-bind=\"text: Operator.FullName, style: { fontWeight: unspottedMessage() ? \'" +
"bold\' : \'initial\' }\"");

// The relative time appears only when the last activity is more than 60000 ms older than
// currentDate: an activity 30 seconds back shows nothing, while one 90 seconds back shows the
// moment text.
WriteLiteral("></span>\r\n                    <!-- ko if: lastActivity() && $root.currentDate() - las" +
"tActivity() > 60000 -->\r\n                    <span");

WriteLiteral(" data-bind=\"text: moment(lastActivity()).from($root.currentDate());\"");

WriteLiteral(" class=\"date-notification\"");

WriteLiteral("></span>\r\n                    <!-- /ko -->\r\n                    <i");

WriteLiteral(" class=\"fa fa-phone-volume call-notification\"");

WriteLiteral(" data-bind=\"visible: callOptions() && callOptions().isRinging\"");

// The notification block exists only while an unspotted message is set; it inserts that message's
// Text as HTML and shows the unspotted message count beside it.
WriteLiteral("></i>\r\n                    <!-- ko if: unspottedMessage() -->\r\n                   " +
" <div");

WriteLiteral(" class=\"notification-container\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" class=\"message-notification\"");

WriteLiteral(" data-bind=\"html: unspottedMessage().Text\"");

WriteLiteral("></span>\r\n                        ");

WriteLiteral("\r\n                        <span");

WriteLiteral(" class=\"sum-notification\"");

WriteLiteral(" data-bind=\"text: unspottedMessagesCount()\"");

// These closing tags end the row, the list, the content panel and the widget, in reverse order of
// their opening tags above.
WriteLiteral("></span>\r\n                    </div>\r\n                    <!-- /ko -->\r\n       " +
"         </div>\r\n            </li>\r\n            <!-- /ko -->\r\n        </ul>\r\n  " +
"  </div>\r\n</div>\r\n<div");

WriteLiteral(" id=\"chatMessengerTemplates\"");

WriteLiteral(">\r\n\r\n</div>");

}
}
}
