/*
 * Renders a read-only summary panel about a chat's guest, made of Knockout bindings and localized
 * tooltip labels; the server writes nothing but those label strings. It shows location, browser
 * and IP from guestUserSession.User.LastConnection, the chat profile name, the host page link and
 * the external page name. Below those come the time to first acceptance and the past-chat count
 * and last chat date from guestHistory. Because Knockout's "with" renders nothing for a null or
 * undefined value, each block disappears when the object it binds to is missing.
 */
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;

namespace ASP
{
    using RequestorWebMVC;
    /// <summary>
    /// Untyped model: every value shown here is bound client-side, not read from Model.
    /// </summary>
    public class _Page_Views_Chat__ChatInfo_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Chat__ChatInfo_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {
WriteLiteral("<!-- ko with: guestUserSession -->\r\n<!-- ko with: User.LastConnection --" +
">\r\n<div>\r\n    <!-- ko with: Geo -->\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-map-marker\"");

WriteLiteral(" aria-hidden=\"true\"");

// The localized label is written inside a single-quoted string literal, so the tooltip shows fixed
// text rather than a bound property.
WriteLiteral(" data-bind=\"tooltipbs: \'");

                                    Write(LocalResources.Chat._Chat.Location);

WriteLiteral("\'\"");

WriteLiteral("></i>\r\n    <span");

// The three Geo values fill the placeholders in order, e.g. City "Lyon", Region "ARA", Country
// "France" gives "Lyon, ARA, France".
WriteLiteral(" data-bind=\"text: \'{0}, {1}, {2}\'.format(City, Region, Country)\"");

WriteLiteral("></span>\r\n    <!-- /ko -->\r\n</div>\r\n<div>\r\n    <!--attr: { title: name }, -->\r\n  " +
"  <!-- ko with: UserAgent -->\r\n    <!-- ko with: Browser -->\r\n    <i");

WriteLiteral(" class=\"fa fa-fw\"");

// The css binding picks one icon class by exact browser name; any other name leaves only "fa
// fa-fw", so no icon shows but the tooltip still gives the name.
WriteLiteral(" data-bind=\"tooltipbs: name, css: { \'fa-chrome\': name === \'Chrome\', \'fa-firefo" +
"x\': name === \'Firefox\', \'fa-opera\': name === \'Opera\', \'fa-edge\': name === \'Edge\'" +
", \'fa-internet-explorer\': name === \'IE\', \'fa-safari\': name === \'Safari\' }\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n    <!-- /ko -->\r\n    <!-- /ko -->\r\n    <!-- ko with: Geo -->\r\n    <s" +
"pan");

WriteLiteral(" data-bind=\"text: Ip\"");

WriteLiteral("></span>\r\n    <!-- /ko -->\r\n</div>\r\n<!-- /ko -->\r\n<!-- /ko -->\r\n\r\n<div>\r\n    <" +
"i");

WriteLiteral(" class=\"fa fa-fw fa-comments-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"tooltipbs: \'");

                                   Write(LocalResources.Chat._Chat.ChatProfile);

WriteLiteral("\'\"");

WriteLiteral("></i>\r\n    <span");

// A null chatProfile shows "?" instead of failing on .Name.
WriteLiteral(" data-bind=\"text: chatProfile ? chatProfile.Name : \'?\'\"");

WriteLiteral("></span>\r\n</div>\r\n\r\n<!-- ko with: guestUserSession -->\r\n<!-- ko with: User.LastConne" +
"ction -->\r\n<!-- ko if: HostUrl -->\r\n<div>\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-home\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" style=\"position: relative; top: -4px;\"");

WriteLiteral(" data-bind=\"tooltipbs: \'");

                                                             Write(LocalResources.Chat._Chat.HostAddress);

WriteLiteral("\'\"");

WriteLiteral("></i>\r\n    <span>\r\n        <a");

// Link text prefers the page title and falls back to the URL; the title attribute keeps the full
// URL, since the styled width clips long text with an ellipsis.
WriteLiteral(" data-bind=\"text: HostDocumentTitle ? HostDocumentTitle : HostUrl, attr: { href" +
": HostUrl, title: HostUrl}\"");

WriteLiteral(" href=\"#\"");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" style=\"overflow-x:hidden; text-overflow:ellipsis; display:inline-block; white-" +
"space: nowrap; width: calc(100% - 2em);\"");

WriteLiteral("></a>\r\n    </span>\r\n</div>\r\n<!-- /ko -->\r\n<!-- /ko -->\r\n<!-- /ko -->\r\n");

// The "in" checks test that both properties exist on session, so the block renders even when their
// values are empty.
WriteLiteral("<!-- ko with: session -->\r\n<!-- ko if: \'ExternalGuest\' in $data && \'ExternalPage" +
"Name\' in $data -->\r\n<div>\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-home\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" style=\"position: relative; top: -4px;\"");

WriteLiteral("></i>\r\n    <span");

WriteLiteral(" data-bind=\"text: ExternalPageName\"");

WriteLiteral(" style=\"overflow-x:hidden; text-overflow:ellipsis; display:inline-block; white-" +
"space: nowrap; width: calc(100% - 2em);\"");

// "with: $parent" returns to the outer context, where firstAcceptanceDuration and guestHistory are
// defined.
WriteLiteral("></span>\r\n</div>\r\n<!-- /ko -->\r\n<!-- /ko -->\r\n<!-- ko with: $parent -->\r\n<div" +
">\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-clock-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"tooltipbs: \'");

                                Write(LocalResources.Chat._Chat.Time);

WriteLiteral("\'\"");

WriteLiteral("></i>\r\n    <span");

WriteLiteral(" data-bind=\"text: firstAcceptanceDuration\"");

WriteLiteral("></span>\r\n</div>\r\n<!-- ko with: guestHistory -->\r\n<div>\r\n    ");

WriteLiteral("\r\n\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-history\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"tooltipbs: \'");

                                    Write(LocalResources.Chat._Chat.PastChats);

WriteLiteral("\'\"");

WriteLiteral("></i>\r\n    <span");

// The current session is excluded from the count: with SecondLastSession present and
// GuestSessionsCount 4 it shows 3, otherwise 0. Clicking calls $root.getGuestHistorySummary with
// the guest's UserProviderKey, reached through $parent.
WriteLiteral(" data-bind=\"text: SecondLastSession ? GuestSessionsCount - 1 : 0, click: functi" +
"on() { $root.getGuestHistorySummary($parent.guestUserSession().User.UserProvide" +
"rKey); }\"");

WriteLiteral(" ></span>\r\n    <!-- ko with: SecondLastSession -->\r\n    <span");

WriteLiteral(" style=\"color: darkgray; font-size: smaller;\"");

WriteLiteral(">(");

                                         Write(LocalResources.Chat._Chat.LastChat);

WriteLiteral(": <span");

// The stored UTC timestamp is parsed as UTC, converted to the browser's local time, then shown in
// moment's calendar form such as "Yesterday at 2:30 PM".
WriteLiteral(" data-bind=\"text: moment.utc(SessionCreationDateUtc).local().calendar()\"");

WriteLiteral(" ></span>)</span>\r\n    <!-- /ko -->\r\n</div>\r\n<!-- /ko -->\r\n<!-- /ko -->\r\n");

        }
    }
}
#pragma warning restore 1591
