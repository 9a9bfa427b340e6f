/*
 * Renders the email administration page as a set of link blocks, one per email feature. Execute
 * first sets the page title in ViewBag, then writes a flex container holding seven sections in a
 * fixed order: incoming emails, SMTP settings, notifications, rules, notification filter, spam and
 * blacklist. Each section repeats the same markup: an empty header div, then a body with an h2
 * wrapping an action link and a paragraph holding a description from the Emails resource class.
 * The dynamic model is never read, so every piece of text comes from resources and every link
 * targets an Index action.
 */
namespace ASP
{
    using RequestorWebMVC;
    using LocalResources.Administration;
    using RequestorWebMVC.Controllers;
    using System;
    using System.Data.Entity;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    /// <summary>
    /// The model type is dynamic, and Execute reads no model members, so whatever model the
    /// controller passes has no effect on the output.
    /// </summary>
    public class _Page_Views_Administration_Emails_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        
#line hidden
        /// <summary>
        /// Casts the running application object to global_asax, and the cast throws if the
        /// application is of another type; Execute never reads this property.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {
            
            #line 3 "..\..\Views\Administration\Emails.cshtml"
  
    // The title is set before any markup is written, so ViewBag already holds it by the time
    // output starts.
    ViewBag.Title = Emails.EmailManagement;
    

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"flex-container\"");

WriteLiteral(">\r\n    <section");

WriteLiteral(" id=\"administration-emails-incoming\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 9 "..\..\Views\Administration\Emails.cshtml"
           // No Area is given here, so the link is resolved with the area of the current request,
           // unlike the SMTP, rules, filter, spam and blacklist links, which fix Area to Admin.
           Write(Html.ActionLink(Emails.IncomingEmails, "Index", "IncomingEmails"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 10 "..\..\Views\Administration\Emails.cshtml"
          // Write HTML-encodes the resource string, so any markup inside the description appears
          // as plain text.
          Write(Emails.IncomingEmailsDescription);

            
            #line default
            #line hidden
// Each closing literal also opens the next section tag, so the sections can only be reordered by
// moving whole groups of writes together, or the tags stop nesting correctly.
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-emails-smtp\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 15 "..\..\Views\Administration\Emails.cshtml"
           // Route values are an anonymous object carrying both controller and Area, so the URL
           // points into the Admin area whichever area this page was served from.
           Write(Html.ActionLink(Emails.SmtpSettings, "Index", new { controller = "SmtpServers", Area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 16 "..\..\Views\Administration\Emails.cshtml"
          Write(Emails.SmtpSettingsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-emails-notifications\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 21 "..\..\Views\Administration\Emails.cshtml"
           // Like the incoming-emails link, this one carries no Area and takes the current
           // request's area.
           Write(Html.ActionLink(Emails.EmailNotifications, "Index", "EmailNotifications"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 22 "..\..\Views\Administration\Emails.cshtml"
          Write(Emails.EmailNotificationsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-email-rules\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 27 "..\..\Views\Administration\Emails.cshtml"
           // The rules block links to the EmailRules controller in the Admin area, using the same
           // route-value form as the SMTP link.
           Write(Html.ActionLink(Emails.Rules, "Index", new { controller = "EmailRules", Area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 28 "..\..\Views\Administration\Emails.cshtml"
          Write(Emails.RulesDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-emails-notification-filter\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 33 "..\..\Views\Administration\Emails.cshtml"
           // The controller name matches the resource key for this block, and Area is fixed to
           // Admin.
           Write(Html.ActionLink(Emails.NotificationEmailFilter, "Index", new { controller = "NotificationEmailFilter", Area = "Admin"}));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 34 "..\..\Views\Administration\Emails.cshtml"
          Write(Emails.NotificationEmailFilterDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-emails-spam\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 39 "..\..\Views\Administration\Emails.cshtml"
           // The spam block follows the same route-value pattern, with the Spam controller in the
           // Admin area.
           Write(Html.ActionLink(Emails.Spam, "Index", new { controller = "Spam", Area = "Admin"}));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 40 "..\..\Views\Administration\Emails.cshtml"
          Write(Emails.SpamDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-emails-blacklist\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 45 "..\..\Views\Administration\Emails.cshtml"
           // The link text comes from the BlackList resource, while the link itself targets the
           // EmailBlackList controller in the Admin area.
           Write(Html.ActionLink(Emails.BlackList, "Index", new { controller = "EmailBlackList", Area = "Admin"}));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 46 "..\..\Views\Administration\Emails.cshtml"
          Write(Emails.BlackListDescription);

            
            #line default
            #line hidden
// Closes the last section and the flex container opened at the top, so a new block has to be
// written before this literal.
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
