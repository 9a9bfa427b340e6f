/*
 * Renders the administration landing page as a single HTML response. Execute sets the page title
 * in ViewBag, then writes a flex container of section blocks. Most blocks hold a heading link to
 * one admin screen and a localized description; a few hold a comma-separated list of further
 * links. Fixed markup goes out through WriteLiteral without encoding. Resource text and link
 * helpers go through Write, which HTML-encodes plain strings but emits the MvcHtmlString from
 * Html.ActionLink as markup. The only branch is a config check that adds or omits the phone
 * switchboard block, and the dynamic model is never read.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Dynamic;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    
    using System;
    
    #line 919 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 876 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 875 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
    using Requestor.Application.Core.Config;
    
    #line default
    #line hidden
    
    #line 917 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    using System.Web.WebPages;
    
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    
    /// <summary>
    /// Page class for the administration index. It derives from WebViewPage&lt;dynamic&gt;, so
    /// Html, ViewBag, Context and the Write methods all come from the base page. The model type is
    /// dynamic, but nothing in this class reads Model.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Views_Administration_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        /// <summary>
        /// Empty constructor. Per-request members such as Context, Html and ViewBag are reached
        /// through the base page when Execute runs, so nothing is prepared here.
        /// </summary>
        public _Page_Views_Administration_Index_cshtml()
        {
        }
        /// <summary>
        /// Typed access to the running application object, made by casting
        /// Context.ApplicationInstance to global_asax. The explicit cast throws
        /// InvalidCastException if the instance is some other type. Execute never reads this
        /// property.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in one top-to-bottom pass; the order of Write and WriteLiteral
        /// calls is the order of the HTML. Tags are often opened in one literal and closed in a
        /// later one. Moving, dropping or reordering a call can therefore leave elements unbalanced
        /// or nested inside the wrong block. Output goes to the page's writer, and nothing is
        /// returned.
        /// </summary>
        public override void Execute()
        {


// Emits only a line break ahead of the markup. It carries no content and affects nothing but
// whitespace in the response.
WriteLiteral("\r\n");

 
    // The title is set before any markup is written. Anything that reads ViewBag.Title later in
    // the same request sees the localized administration label rather than null.
    ViewBag.Title = LocalResources.Administration.Index.Administration;


#line default
#line hidden
WriteLiteral("\r\n\r\n");

// Opens the outer flex-container div that wraps every block on the page. It is closed only by the
// final literal after the iframes block, so any new block must be written between here and that
// call.
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"flex-container\"");

// The first block lists core modules. Its class adds folder to administration-block. Only three
// blocks carry that marker (modules, e-mails and security), and each is a list of links rather
// than a single description.
WriteLiteral(">\r\n    <section");

WriteLiteral(" id=\"administration-modules\"");

WriteLiteral(" class=\"administration-block folder\"");

WriteLiteral(">\r\n        <div");

// Every block starts with an empty block-header-clean div. It has no text or children, so editing
// it changes no visible wording.
WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

// Opens the heading. The link and the bracketed count after it are both written before </h2>, so
// they sit inside the same heading element.
WriteLiteral(">\r\n            <h2>");



            
            #line 888 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The two-argument ActionLink gives only an action name. Controller and area are taken
           // from the current request's route data, so this link targets that action on whichever
           // controller is serving this page.
           Write(Html.ActionLink(LocalResources.Administration.Index.RequestorModules, "RequestorModules"));

            
            #line default
            #line hidden
// The number in brackets is fixed literal text and is not counted from the links written below.
// Adding or removing a link in this list leaves the number unchanged unless this string is edited
// as well.
WriteLiteral(" (11)</h2>\r\n            <p>\r\n");

// Indents each list link by sixteen spaces in the emitted HTML. Browsers collapse this whitespace,
// so it only affects how the source reads.
WriteLiteral("                ");



            
            #line 890 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // This three-argument overload names both action and controller but no area. Routing
           // then keeps the area of the current request, which is why later links that must point
           // at top-level controllers pass area = "" explicitly.
           Write(Html.ActionLink(LocalResources.Administration.Index.ManageCustomers, "Index", "Customers"));

            
            #line default
            #line hidden
// Each list item is followed by a comma and a line break, and the last item in the list takes a
// period instead. When a link is appended after the last one, the old period has to become a
// comma.
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 891 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The reports link has the same form as the customers link: the Index action on a named
           // controller, resolved in the current request's area.
           Write(Html.ActionLink(LocalResources.Administration.Index.Reports, "Index", "Reports"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 892 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The Tasks label comes from the _Layout resource class rather than
           // Administration.Index, so this text changes together with every other use of that
           // resource. The knowledge base, calendar scheduler, documents and products links below
           // do the same.
           Write(Html.ActionLink(LocalResources._Layout.Tasks, "Index", "Tasks"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 893 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           Write(Html.ActionLink(LocalResources._Layout.KnowledgeBase, "Index", "KnowledgeBase"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 894 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The calendar scheduler label and controller share a name. The link points at that
           // controller's Index action with no area of its own.
           Write(Html.ActionLink(LocalResources._Layout.CalendarScheduler, "Index", "CalendarScheduler"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 895 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The label uses the Documents resource, but the controller argument is the singular
           // Document. Routing matches the controller string, not the label.
           Write(Html.ActionLink(LocalResources._Layout.Documents, "Index", "Document"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 896 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Here the third argument is a route-value object, not a controller name, so controller
           // and area both come from it. Setting area to Inventory sends this link into that area
           // no matter which area served the current page.
           Write(Html.ActionLink(LocalResources.Administration.Index.Inventory, "Index", new { controller = "InventoryAdministration", area = "Inventory" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 897 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // An empty area value overrides the area inherited from the current request, so the
           // link resolves against the top-level Notes controller. The dashboards, events, time
           // records and products links below use the same pattern.
           Write(Html.ActionLink(LocalResources.Administration.Index.Notes, "Index", new { controller = "Notes", area  = "" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 898 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The dashboards label links to a controller named Dashboard, singular, with the area
           // cleared the same way as the notes link.
           Write(Html.ActionLink(LocalResources.Administration.Index.Dashboards, "Index", new { controller = "Dashboard", area  = "" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 899 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           Write(Html.ActionLink(LocalResources.Administration.Index.Events, "Index", new { controller = "Events", area  = "" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 900 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The time-records link clears the area like its neighbours, so it reaches the
           // top-level TrackTimeRecords controller even when this page is served from inside an
           // area.
           Write(Html.ActionLink(LocalResources.Administration.Index.TrackTimeRecords, "Index", new { controller = "TrackTimeRecords", area  = "" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 901 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Products is the last item in the module list and is followed by a period rather than
           // a comma. Its label again comes from the _Layout resource class.
           Write(Html.ActionLink(LocalResources._Layout.Products, "Index", new { controller = "Products", area  = "" }));

            
            #line default
            #line hidden
// One literal closes the module list, its paragraph, the body div and the section, then opens the
// e-mail block. This single string spans two blocks, so splitting it must keep both halves in
// order.
WriteLiteral(".\r\n            </p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-emails\"");

WriteLiteral(" class=\"administration-block folder\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 907 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The e-mail heading link uses the two-argument form, so it goes to the Emails action
           // of the controller serving this page.
           Write(Html.ActionLink(LocalResources.Administration.Index.EmailManagement, "Emails"));

            
            #line default
            #line hidden
// The (7) is fixed text in the same way as the (11) in the modules heading.
WriteLiteral(" (7)</h2>\r\n            <p>\r\n");

WriteLiteral("                ");



            
            #line 909 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The e-mail labels come from the Administration.Emails resource class rather than
           // Administration.Index. The incoming e-mails link names only a controller, so it
           // inherits the current area.
           Write(Html.ActionLink(LocalResources.Administration.Emails.IncomingEmails, "Index", "IncomingEmails"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 910 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // SMTP settings, notification filter, rules, spam and blacklist all name the Admin area
           // in their route-value object. They resolve to the same URL from any page, whereas the
           // controller-name overloads in this list depend on where the page was served from.
           Write(Html.ActionLink(LocalResources.Administration.Emails.SmtpSettings, "Index", new { controller = "SmtpServers", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 911 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Like incoming e-mails, the notifications link uses the controller-name overload with
           // no area.
           Write(Html.ActionLink(LocalResources.Administration.Emails.EmailNotifications, "Index", "EmailNotifications"));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 912 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Key order in the anonymous object does not matter. Area listed before controller
           // gives the same route values as the controller-first form used in the neighbouring
           // links.
           Write(Html.ActionLink(LocalResources.Administration.Emails.NotificationEmailFilter, "Index", new { area = "Admin", controller = "NotificationEmailFilter" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 913 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The rules label comes from the Emails resource class, but the controller is
           // EmailRules in the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.Emails.Rules, "Index", new { controller = "EmailRules", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 914 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The spam link follows the same Admin-area pattern.
           Write(Html.ActionLink(LocalResources.Administration.Emails.Spam, "Index", new { controller = "Spam", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 915 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The blacklist link is the last e-mail item, so the literal after it ends the list
           // with a period.
           Write(Html.ActionLink(LocalResources.Administration.Emails.BlackList, "Index", new { controller = "EmailBlackList", area = "Admin" }));

            
            #line default
            #line hidden
// Closes the e-mail list and block. From here on, most blocks have one heading link, one
// description paragraph and no folder class.
WriteLiteral(".\r\n            </p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-users\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 922 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The users block links to the Users action of the Account controller and clears the
           // area, so it resolves at the top level even when this page is served from inside an
           // area.
           Write(Html.ActionLink(LocalResources.Administration.Index.ManageUsers, "Users", new { controller = "Account", area = "" }));

            
            #line default
            #line hidden
// The heading closes right after the link, and the description paragraph opens in the same
// literal. Text inserted here would land between heading and paragraph.
WriteLiteral("</h2>\r\n            <p>");



            
            #line 923 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         // Write with a plain string HTML-encodes it, so any angle brackets or ampersands in this
         // resource appear as text rather than being parsed as markup. Every description on the
         // page is written this way except the answer manager one.
         Write(LocalResources.Administration.Index.ManageUsersDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-internal-groups\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 928 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The internal groups block uses the controller-name overload, so it stays in the
           // current request's area.
           Write(Html.ActionLink(LocalResources.Administration.Index.ManageInternalGroups, "Index", "InternalGroups"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 929 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         // The description paragraph holds only the encoded resource string, with no extra markup.
         Write(LocalResources.Administration.Index.ManageInternalGroupsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-operator-groups\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 934 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The operator groups block has the same structure as the internal groups block above,
           // with a different controller and resources.
           Write(Html.ActionLink(LocalResources.Administration.Index.ManageOperatorGroups, "Index", "OperatorGroups"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 935 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ManageOperatorGroupsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-service-catalog\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 940 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The service catalog lives in the Admin area, under a controller named Services, which
           // differs from the resource name.
           Write(Html.ActionLink(LocalResources.Administration.Index.ManageServiceCatalog, "Index", new { controller = "Services", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 941 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ManageServiceCatalogDescription);

            
            #line default
            #line hidden
// This literal ends with indentation and the next one begins with blank lines. Together they emit
// only whitespace between two blocks, which has no visible effect inside the flex container.
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    ");



WriteLiteral("\r\n\r\n    <section");

WriteLiteral(" id=\"administration-SLAs\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 948 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The SLA link targets a controller named SLAs in the current area.
           Write(Html.ActionLink(LocalResources.Administration.Index.ServiceLevelAgreements, "Index", "SLAs"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 949 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ServiceLevelAgreementsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-calendars\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 954 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The calendars block has the same heading, link and description shape as the others.
           Write(Html.ActionLink(LocalResources.Administration.Index.ManageCalendars, "Index", "Calendars"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 955 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ManageCalendarsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-customfields\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 960 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The custom fields block differs from its neighbours: its description sits on its own
           // indented line and is followed by a small marker element inside the same paragraph.
           Write(Html.ActionLink(LocalResources.Administration.Index.CustomFields, "Index", "CustomFields"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>\r\n");

WriteLiteral("                ");



            
            #line 962 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           Write(LocalResources.Administration.Index.CustomFieldsDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n                <small");

// The marker's colour is a fixed inline style in this literal, not a class, so changing its look
// means editing this string.
WriteLiteral(" style=\"color: #c1845c;\"");

// WriteAttribute builds the title attribute from a prefix piece, a suffix piece and one value
// piece holding the UseCustomFormsInstead resource. The false flag marks that value as
// non-literal, so it is HTML-encoded on output. Under Razor's conditional-attribute handling, a
// null value drops the whole title attribute.
WriteAttribute("title", Tuple.Create(" title=\"", 6742), Tuple.Create("\"", 6808)
, Tuple.Create(Tuple.Create("", 6750), Tuple.Create(
#line 962 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
                                                                                                                                           LocalResources.Administration.Index.UseCustomFormsInstead

#line default
#line hidden
, 6750), false)
);

// The closing bracket of the small tag comes only after the attribute call, because WriteAttribute
// writes just the title text inside the still-open tag.
WriteLiteral(">");



// The visible marker text is the DEPRECATED resource, encoded like other plain strings. Its hover
// title points readers to the custom forms block written next.
Write(LocalResources.Administration.Index.DEPRECATED);

#line default
#line hidden
WriteLiteral("</small>\r\n            </p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-customforms\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 967 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The custom forms block uses the Index action of CustomForms in the current area.
           Write(Html.ActionLink(LocalResources.Administration.Index.CustomForms, "Index", "CustomForms"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 968 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.CustomFormsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-scheduler\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 973 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The scheduler block targets the Scheduler controller. A separate block further down
           // handles the ticket scheduler manager.
           Write(Html.ActionLink(LocalResources.Administration.Index.Scheduler, "Index", "Scheduler"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 974 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.SchedulerDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    ");



WriteLiteral("\r\n\r\n    <section");

WriteLiteral(" id=\"administration-customer-portal\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 980 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The login page block targets the LogOnPage action instead of Index, on a controller
           // named CustomPages in the current area.
           Write(Html.ActionLink(LocalResources.Administration.Index.LoginPage, "LogOnPage", "CustomPages"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 981 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.LoginPageDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-customer-portal\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 986 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The portals link reaches the Portals controller in the admin area through the
           // route-value object.
           Write(Html.ActionLink(LocalResources.Administration.Index.Portal, "Index", new { controller = "Portals", area = "admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 987 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.PortalDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    ");



WriteLiteral("\r\n\r\n    <section");

WriteLiteral(" id=\"administration-settings\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 993 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Global settings, custom look, mobile, archive and import all use the two-argument
           // form. Each links to an action on the controller serving this page, not to a separate
           // controller.
           Write(Html.ActionLink(LocalResources.Administration.Index.GlobalApplicationSettings, "Settings"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 994 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.GlobalApplicationSettingsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-customlook\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 999 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The custom look link resolves against the current controller, in the same way as the
           // settings link.
           Write(Html.ActionLink(LocalResources.Administration.Index.CustomLook, "CustomLook"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1000 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.CustomLookDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-approval-management\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1005 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The approval management link uses matching label and controller names in the current
           // area.
           Write(Html.ActionLink(LocalResources.Administration.Index.ApprovalManagement, "Index", "ApprovalManagement"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1006 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ApprovalManagementDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-sheduler\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1011 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The ticket scheduler manager has its own controller, separate from the earlier
           // scheduler block.
           Write(Html.ActionLink(LocalResources.Administration.Index.TicketSchedulerManager, "Index", "TicketSchedulerManager"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1012 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.TicketSchedulerManagerDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-answer\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1017 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The answer manager label links to a controller named PredefinedReply, whose name
           // differs from the label.
           Write(Html.ActionLink(LocalResources.Administration.Index.AnswerManager, "Index", "PredefinedReply"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1018 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         // Html.Raw stops Write from encoding this resource, so any markup stored in
         // AnswerManagerDescription is rendered as HTML. That text must be well-formed, or it can
         // break the paragraph and the blocks after it.
         Write(Html.Raw(LocalResources.Administration.Index.AnswerManagerDescription));

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-priorities\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1023 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The priorities label links to a singular Priority controller.
           Write(Html.ActionLink(LocalResources.Administration.Index.Priorities, "Index", "Priority"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1024 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.PrioritiesDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-api\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1029 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Both title and description in the API block come from the PageTitle and
           // PageDescription of that screen's own nested resource class, not from
           // Administration.Index. The link sits in the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.RequestorAPI.Index.PageTitle, "Index", new { controller = "RequestorAPI", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1030 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.RequestorAPI.Index.PageDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-smartphone\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1035 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The mobile block uses the two-argument form, so it targets an action on the current
           // controller.
           Write(Html.ActionLink(LocalResources.Administration.Index.RequestorMobile, "RequestorMobile"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1036 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.RequestorMobileDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-archive\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1041 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The archive link also resolves to an action on the current controller.
           Write(Html.ActionLink(LocalResources.Administration.Index.Archive, "Archive"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1042 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ArchiveDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-internal-notifications\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1047 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The internal notifications link uses the controller-name overload.
           Write(Html.ActionLink(LocalResources.Administration.Index.InternalNotifications, "Index", "InternalNotifications"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1048 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.InternalNotificationsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-company-organization\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1053 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The company organisation link follows the same single-link pattern.
           Write(Html.ActionLink(LocalResources.Administration.Index.CompanyOrganization, "Index", "CompanyOrganization"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1054 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.CompanyOrganizationDescription);

            
            #line default
            #line hidden
// From here the literals no longer put a blank line between blocks. Only whitespace in the output
// changes.
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-task-template\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1057 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The task template label links to a controller named TaskTemplateSets.
           Write(Html.ActionLink(LocalResources.Administration.Index.TaskTemplate, "Index", "TaskTemplateSets"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1058 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.TaskTemplateDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-application\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1061 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The application label links to a controller named Applications in the current area.
           Write(Html.ActionLink(LocalResources.Administration.Index.Application, "Index", "Applications"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1062 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ApplicationDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-ticket-tags\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1065 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The tags link goes to the Admin area by route values.
           Write(Html.ActionLink(LocalResources.Administration.Index.Tags, "Index", new { controller = "Tags", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1066 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.TagsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-surveys\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1069 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The surveys link goes to the Admin area by route values.
           Write(Html.ActionLink(LocalResources.Administration.Index.Survey, "Index", new { controller = "Surveys", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1070 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.SurveyDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-satisfaction\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1073 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The satisfaction link goes to the Admin area by route values, under a controller
           // named Satisfactions.
           Write(Html.ActionLink(LocalResources.Administration.Index.Satisfaction, "Index", new { controller = "Satisfactions", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1074 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.SatisfactionDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-automation-event\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1077 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The automations link points at the AutomationEvents controller in the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.Index.Automations, "Index", new { controller = "AutomationEvents", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1078 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.AutomationsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

// The security block is the third folder-style list. Its heading link is followed by a bracketed
// count and a list of related screens.
WriteLiteral(" id=\"administration-security\"");

WriteLiteral(" class=\"administration-block folder\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1082 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The security heading uses the two-argument form, so it targets an action on the
           // current controller, while the first list link below goes to a Security controller in
           // the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.Index.Security, "Security"));

            
            #line default
            #line hidden
// The (8) is fixed literal text like the other counts and is not derived from the links that
// follow.
WriteLiteral(" (8)</h2>\r\n            <p>\r\n");

WriteLiteral("                ");



            
            #line 1084 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Several security links take their text from the PageTitle of the target screen's own
           // resource class. This keeps each label matching that screen's title.
           Write(Html.ActionLink(LocalResources.Administration.Security.Index.PageTitle, "Index", new { controller = "Security", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 1085 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Password policy uses the same PageTitle pattern and the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.PasswordPolicy.Index.PageTitle, "Index", new { controller = "PasswordPolicy", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 1086 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           Write(Html.ActionLink(LocalResources.Administration.Index.IpWhiteList, "IpWhiteList"));

            
            #line default
            #line hidden
// The (2) after the IP white list link is literal text between the closing anchor and the comma,
// outside the link itself. Single sign-on has the same marker.
WriteLiteral(" (2),\r\n");

WriteLiteral("                ");



            
            #line 1087 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The IP blacklist is a controller in the Admin area, while the white list above is an
           // action on the current controller.
           Write(Html.ActionLink(LocalResources.Administration.IpBlackList.Index.PageTitle, "Index", new { controller = "IpBlackList", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 1088 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Multi-factor authentication follows the PageTitle-and-Admin-area pattern.
           Write(Html.ActionLink(LocalResources.Administration.MultiFactorAuthentication.Index.PageTitle, "Index", new { controller = "MultiFactorAuthentication", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("                ");



            
            #line 1089 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Single sign-on resolves against the current controller, like the IP white list.
           Write(Html.ActionLink(LocalResources.Administration.Index.SingleSignOn, "SingleSignOn"));

            
            #line default
            #line hidden
WriteLiteral(" (2),\r\n");

WriteLiteral("                ");



            
            #line 1090 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           Write(Html.ActionLink(LocalResources.Administration.Captcha.Index.PageTitle, "Index", new { controller = "Captcha", area  = "Admin" }));

            
            #line default
            #line hidden
// This separator carries trailing spaces after the comma. They are whitespace only, with no effect
// in the browser.
WriteLiteral(",                \r\n");

WriteLiteral("                ");



            
            #line 1091 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The directory link is the last security item, so a period follows it.
           Write(Html.ActionLink(LocalResources.Administration.AzureActiveDirectory.Index.PageTitle, "Index", new { controller = "AzureActiveDirectory", area  = "Admin" }));

            
            #line default
            #line hidden
// The period ends the security list. The closing tags include extra trailing spaces, which are
// whitespace only.
WriteLiteral(".\r\n            </p>            \r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-chat-profiles\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1097 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The chat profiles block returns to the single-link pattern, in the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.Index.ChatProfiles, "Index", new { controller = "ChatProfiles", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1098 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ChatProfilesDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-messenger\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1101 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The messenger label links to a controller named ChatMessengerSettings.
           Write(Html.ActionLink(LocalResources.Administration.Index.Messenger, "Index", new { controller = "ChatMessengerSettings", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1102 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.MessengerDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n");



            
            #line 1104 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
      // The phone switchboard block is written only when Allow on FENROMEXConfig.loadedConfig is
      // true. The value is read on each render, so a change to it takes effect on the next page
      // load. When it is false, output continues directly with the categories block.
      if (FENROMEXConfig.loadedConfig.Allow)
    {

#line default
#line hidden
// Markup inside the branch is indented more deeply than in the other blocks. Only whitespace
// differs; the structure matches every other single-link block.
WriteLiteral("        <section");

WriteLiteral(" id=\"administration-phone\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n                <h2>");



                
                #line 1106 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
               // The switchboard link goes to the Admin area by route values.
               Write(Html.ActionLink(LocalResources.Administration.Index.PhoneSwitchboard, "Index", new { controller = "PhoneSwitchboard", area = "Admin" }));

                
                #line default
                #line hidden
WriteLiteral("</h2>\r\n                <p>");



                
                #line 1107 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
             Write(LocalResources.Administration.Index.PhoneSwitchboardDescription);

                
                #line default
                #line hidden
// Closes the conditional block completely, so the markup stays balanced whether or not this branch
// ran.
WriteLiteral("</p>\r\n            </div>\r\n        </section>\r\n");



            
            #line 1109 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
    }

#line default
#line hidden
// The categories block comes right after the conditional and is always written.
WriteLiteral("    <section");

WriteLiteral(" id=\"administration-category\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1112 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           Write(Html.ActionLink(LocalResources.Administration.Index.Categories, "Index", new { controller = "Category", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1113 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.CategoriesDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-auto-ticket-assignment\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1116 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The automatic assignment label links to a controller named AutomaticTicketAssignment
           // in the Admin area.
           Write(Html.ActionLink(LocalResources.Administration.Index.AutomaticAssignmentOfRequests, "Index", new { controller = "AutomaticTicketAssignment", area="Admin"}));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1117 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.AutomaticAssignmentOfRequestsDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-support-centre\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1121 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The support centre link goes to the Admin area, with a marker appended after it
           // inside the heading.
           Write(Html.ActionLink(LocalResources.Administration.Index.SupportCentre, "Index", new { controller = "SupportCentre", area  = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" style=\"color: #ff0000;\"");

// BETA is fixed literal text in a red inline-styled span, not a resource, so it stays the same
// whatever language the resources supply.
WriteLiteral("><strong><sup>BETA </sup></strong></span></h2>\r\n            <p>");



            
            #line 1122 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.SupportCentreDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-import\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1125 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // The import link uses the two-argument form and resolves to an action on the current
           // controller.
           Write(Html.ActionLink(LocalResources.Administration.Index.Import, "Import"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1126 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.ImportDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n    <section");

WriteLiteral(" id=\"administration-iframes\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");



            
            #line 1129 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
           // Iframes is the last block inside the container.
           Write(Html.ActionLink(LocalResources.Administration.Index.Iframes, "Index", new { controller = "Iframes", area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");



            
            #line 1130 "c:\GarvenixSrc\34.5.4_Dev_branch\RequestorWebMVC\Views\Administration\Index.cshtml"
         Write(LocalResources.Administration.Index.IframesDescription);

            
            #line default
            #line hidden
// Closes the last block and then the outer flex-container div. Any block added after this call
// falls outside the container.
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n</div>\r\n\r\n\r\n\r\n\r\n");



// Emits only trailing line breaks after all markup.
WriteLiteral("\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
