/*
 * Renders the desktop search page as HTML: a search box filled with the model's search text, a row
 * of Bootstrap tabs, one content pane per tab, and an inline script that wires the controls. Which
 * tabs and panes appear depends on the user's enabled modules and the operator flag, while
 * Model.SearchType decides which tab and pane get the active class, with the tickets tab winning
 * when no type is set. A head section adds the page's script file with a version query string. The
 * inline script embeds the search text as a JavaScript string, defines localized empty-result
 * elements and page-level flags, binds the search button, the Enter key and each tab's click on
 * document ready, and then calls the init function that matches SearchType.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.WebPages;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Microsoft.CSharp.RuntimeBinder;
    
    
    /// <summary>
    /// Typed view page whose Model is a SearchForModel; the page reads SearchText, SearchType,
    /// RequestorModulesForUser and LoggedUser.IsOperator from it, so a null Model or a null module
    /// list makes rendering fail with an exception.
    /// </summary>
    public class _Page_Views_Desktop_SearchFor_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SearchForModel>
    {
        /// <summary>
        /// Needs no setup of its own; the framework fills Context, Model, Url, Html and ViewBag
        /// before Execute runs.
        /// </summary>
        public _Page_Views_Desktop_SearchFor_cshtml()
        {
        }
        /// <summary>
        /// Returns the running application object as its global_asax type; the explicit cast throws
        /// InvalidCastException if Context.ApplicationInstance is some other HttpApplication type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in one pass, in this order: title, head section, search box, tab
        /// list, tab panes, inline script. The tab list and the panes test matching conditions, so
        /// every tab link that is rendered has a pane whose id equals the link's href target.
        /// </summary>
        public override void Execute()
        {
            #line 5 "..\..\Views\Desktop\SearchFor.cshtml"
             
    // Sets the title through ViewBag, where the layout can read it when it renders around this
    // page.
    ViewBag.Title = LocalResources.Desktop.SearchFor.SearchForTitle;
    // ver is appended after a '?' to the script URL below, so a new version value yields a new URL
    // and browsers load the script again instead of reusing a cached copy.
    var ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

#line default
#line hidden
            
            #line 10 "..\..\Views\Desktop\SearchFor.cshtml"
        WriteLiteral("\r\n\r\n");

            
            #line default
#line hidden
            
            #line 11 "..\..\Views\Desktop\SearchFor.cshtml"
// Everything in this lambda goes into the layout's head section; ASP.NET MVC raises an error when
// a page defines a section that its layout never renders, so the layout has to render head.
DefineSection("head", () => {

#line default
#line hidden
            WriteLiteral("\r\n    <script");

// Url.Content resolves the leading ~ against the application root, so an application mounted at
// /app produces /app/Scripts/functions-SearchFor.js followed by ?ver.
WriteAttribute("src", Tuple.Create(" src=\"", 280), Tuple.Create("\"", 341)
            
            #line 13 "..\..\Views\Desktop\SearchFor.cshtml"
, Tuple.Create(Tuple.Create("", 286), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-SearchFor.js?" + ver)
            
            #line 13 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                , 286), false)
);

WriteLiteral(" type=\"text/javascript\"></script>\r\n");

            
            #line 14 "..\..\Views\Desktop\SearchFor.cshtml"

});

            
            #line default
#line hidden
            // Search box markup; the input id searchinput and the button class btn-search-second
            // are the selectors the ready handler at the end binds to.
            WriteLiteral(@"
<div class=""margin-bottom-small"">
    <div class=""input-group"">
        <input");

// The placeholder text comes from the localized resource and is HTML-encoded like any non-literal
// attribute value.
WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 462), Tuple.Create("\"", 516)
            
            #line 18 "..\..\Views\Desktop\SearchFor.cshtml"
, Tuple.Create(Tuple.Create("", 476), Tuple.Create<System.Object, System.Int32>(LocalResources.Desktop.SearchFor.Search
            
            #line 18 "..\..\Views\Desktop\SearchFor.cshtml"
                      , 476), false)
);

            WriteLiteral(" id=\"searchinput\" type=\"text\" class=\"form-control\"");

// The false flag marks the value as not literal, so SearchText is HTML-encoded; a search text
// containing a double quote becomes &quot; and cannot end the value attribute early.
WriteAttribute("value", Tuple.Create(" value=\"", 567), Tuple.Create("\"", 592)
            
            #line 18 "..\..\Views\Desktop\SearchFor.cshtml"
   , Tuple.Create(Tuple.Create("", 575), Tuple.Create<System.Object, System.Int32>(Model.SearchText
            
            #line 18 "..\..\Views\Desktop\SearchFor.cshtml"
         , 575), false)
);

// emptySearchValid carries the class hidden, so its localized message stays invisible until
// something removes that class.
WriteLiteral(@">
        <div class=""input-group-btn"">
            <button class=""btn btn-default btn-search-second"" style=""font-size: 14px;"">
                <span class=""glyphicon glyphicon-search""></span>
            </button>
        </div>
    </div>
    <div class=""hidden valid-error margin-top-small"" id=""emptySearchValid"">
        ");
            
            #line 25 "..\..\Views\Desktop\SearchFor.cshtml"
   // Write HTML-encodes the resource text before it goes into the markup.
   Write(LocalResources.Desktop.SearchFor.PleaseEnterAPhraseToSearchFor);

            
            #line default
#line hidden
            // searchinputhidden keeps the search text as it was when the page rendered, separate
            // from whatever the user later types into searchinput.
            WriteLiteral("\r\n    </div>\r\n    <input type=\"hidden\" id=\"searchinputhidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1050), Tuple.Create("\"", 1075)
            
            #line 27 "..\..\Views\Desktop\SearchFor.cshtml"
                    , Tuple.Create(Tuple.Create("", 1058), Tuple.Create<System.Object, System.Int32>(Model.SearchText
            
            #line 27 "..\..\Views\Desktop\SearchFor.cshtml"
                 , 1058), false)
);

// Opens the tab list; each li below gets its active class from the same test its matching pane
// uses further down.
WriteLiteral(" />\r\n</div>\r\n\r\n<div class=\"tabbable margin-top-big\">\r\n    <ul class=\"nav nav-tabs\" role=\"tablist\">\r\n        <li");

// The tickets tab is active when SearchType is null or Tickets, which makes it the default: a
// request with no type highlights this tab and shows the tab_a pane.
WriteAttribute("class", Tuple.Create(" class=\"", 1187), Tuple.Create("\"", 1306)
            
            #line 31 "..\..\Views\Desktop\SearchFor.cshtml"
               , Tuple.Create(Tuple.Create("", 1195), Tuple.Create<System.Object, System.Int32>(!Model.SearchType.HasValue || Model.SearchType == RequestorWebMVC.Models.SearchType.Tickets ? "active" : ""
            
            #line 31 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                , 1195), false)
);

// The href #tab_a lets Bootstrap's data-toggle switch to the pane with id tab_a, and the class
// tab_a is the selector the click handler in the script binds to.
WriteLiteral("><a href=\"#tab_a\" class=\"tab_a\" data-toggle=\"tab\">");

            
            #line 31 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                                                                                         Write(LocalResources.Desktop.SearchFor.Tickets);

            
            #line default
#line hidden
            WriteLiteral("</a></li>\r\n        <li");

// This test is a plain equality on a nullable enum, so a null SearchType compares false and leaves
// this tab inactive; only the tickets tab handles the null case.
WriteAttribute("class", Tuple.Create(" class=\"", 1420), Tuple.Create("\"", 1519)
            
            #line 32 "..\..\Views\Desktop\SearchFor.cshtml"
               , Tuple.Create(Tuple.Create("", 1428), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.TicketStickyNotes ? "active" : ""
            
            #line 32 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                                , 1428), false)
);

WriteLiteral("><a href=\"#tab_f\" data-toggle=\"tab\" class=\"tab_f\">");

            
            #line 32 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                                                                                                           Write(LocalResources.Desktop.SearchFor.TicketStickyNotes);

            
            #line default
#line hidden
            // The count badge is written empty and hidden; its id ticketStickyNotesCount lets
            // script find it by id.
            WriteLiteral(" <span id=\"ticketStickyNotesCount\" class=\"badge badge-search hidden\"></span></a></li>\r\n");

            
            #line 33 "..\..\Views\Desktop\SearchFor.cshtml"
    // The customers tab appears only when the user's module list contains Customers; the customers
    // pane further down repeats this exact test.
    if (Model.RequestorModulesForUser.Contains(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.Customers)) {

            
            #line default
#line hidden
            WriteLiteral("            <li");

WriteAttribute("class", Tuple.Create(" class=\"", 1819), Tuple.Create("\"", 1910)
            
            #line 34 "..\..\Views\Desktop\SearchFor.cshtml"
                              , Tuple.Create(Tuple.Create("", 1827), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.Customers ? "active" : ""
            
            #line 34 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                     , 1827), false)
);

// tab_c is both the pane id targeted by the href and the class the click handler binds to.
WriteLiteral("><a href=\"#tab_c\" data-toggle=\"tab\" class=\"tab_c\">");

            
            #line 34 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                                             Write(LocalResources.Desktop.SearchFor.Customers);

            
            #line default
#line hidden
            // customersCount is rendered empty and hidden, the same as the other count badges.
            WriteLiteral(" <span id=\"customersCount\" class=\"badge badge-search hidden\"></span></a></li>\r\n");

            
            #line 35 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            WriteLiteral("        ");
            
            #line 36 "..\..\Views\Desktop\SearchFor.cshtml"
    // The knowledge base tab needs the KnowledgeBase module; the tab_d pane below is guarded by
    // the same Contains check.
    if (Model.RequestorModulesForUser.Contains(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.KnowledgeBase)) {

            
            #line default
#line hidden
            WriteLiteral("            <li");

WriteAttribute("class", Tuple.Create(" class=\"", 2209), Tuple.Create("\"", 2304)
            
            #line 37 "..\..\Views\Desktop\SearchFor.cshtml"
                              , Tuple.Create(Tuple.Create("", 2217), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.KnowledgeBase ? "active" : ""
            
            #line 37 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                             , 2217), false)
);

// The click on tab_d calls initJqGridKnowledgeBase without resetting any page index, unlike tab_a
// and tab_c.
WriteLiteral("><a href=\"#tab_d\" data-toggle=\"tab\" class=\"tab_d\">");

            
            #line 37 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                                     Write(LocalResources.Desktop.SearchFor.KnowledgeBase);

            
            #line default
#line hidden
            WriteLiteral(" <span id=\"knowledgeBaseCount\" class=\"badge badge-search hidden\"></span></a></li>\r\n");

            
            #line 38 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            WriteLiteral("        ");
            
            #line 39 "..\..\Views\Desktop\SearchFor.cshtml"
    // The documents tab needs the Documents module; the tab_e pane below uses the same check.
    if (Model.RequestorModulesForUser.Contains(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.Documents)) {

            
            #line default
#line hidden
            WriteLiteral("            <li");

WriteAttribute("class", Tuple.Create(" class=\"", 2607), Tuple.Create("\"", 2698)
            
            #line 40 "..\..\Views\Desktop\SearchFor.cshtml"
                              , Tuple.Create(Tuple.Create("", 2615), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.Documents ? "active" : ""
            
            #line 40 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                    , 2615), false)
);

WriteLiteral("><a href=\"#tab_e\" data-toggle=\"tab\" class=\"tab_e\">");

            
            #line 40 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                                 Write(LocalResources.Desktop.SearchFor.Documents);

            
            #line default
#line hidden
            WriteLiteral(" <span id=\"documentsCount\" class=\"badge badge-search hidden\"></span></a></li>\r\n");

            
            #line 41 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            WriteLiteral("\r\n");

            
            #line 43 "..\..\Views\Desktop\SearchFor.cshtml"
    // The users tab depends only on the logged user being an operator, not on the module list.
    if (Model.LoggedUser.IsOperator) {

            
            #line default
#line hidden
            WriteLiteral("            <li");

WriteAttribute("class", Tuple.Create(" class=\"", 2953), Tuple.Create("\"", 3039)
            
            #line 44 "..\..\Views\Desktop\SearchFor.cshtml"
                              , Tuple.Create(Tuple.Create("", 2961), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.Users ? "active" : ""
            
            #line 44 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                  , 2961), false)
);

WriteLiteral("><a href=\"#tab_g\" data-toggle=\"tab\" class=\"tab_g\">");

            
            #line 44 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                                                           // The label comes from the resources, like every
                                                                                                                                                           // other tab except the one for GalsabexPackages.
                                                                                                                                                           Write(LocalResources.Desktop.SearchFor.Users);

            
            #line default
#line hidden
            WriteLiteral(" <span id=\"usersCount\" class=\"badge badge-search hidden\"></span></a></li>\r\n");

            
            #line 45 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            WriteLiteral("\r\n");

            
            #line 47 "..\..\Views\Desktop\SearchFor.cshtml"
    // The parcel tab needs two things: the Galsabex service enabled in the loaded external-services
    // config, and an operator user. The pane at tab_h repeats the same two-part condition.
    if (Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.Galsabex.Allow && Model.LoggedUser.IsOperator) {

            
            #line default
#line hidden
            WriteLiteral("            <li");

// Equality again: this tab becomes active only when SearchType is exactly GalsabexPackages.
WriteAttribute("class", Tuple.Create(" class=\"", 3369), Tuple.Create("\"", 3461)
            
            #line 48 "..\..\Views\Desktop\SearchFor.cshtml"
                              , Tuple.Create(Tuple.Create("", 3377), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.GalsabexPackages ? "active" : ""
            
            #line 48 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                       , 3377), false)
);

// The label here is a fixed literal, and the badge id galsabexPackagesCount follows the same
// naming pattern as the other counts.
WriteLiteral("><a href=\"#tab_h\" data-toggle=\"tab\" class=\"tab_h\">Zásilky <span id=\"galsabexPackagesCount" +
"\" class=\"badge badge-search hidden\"></span></a></li>\r\n");

            
            #line 49 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            // Pane container; each pane's id matches one tab href above, and its active test
            // mirrors that tab's test, so the visible pane and the highlighted tab agree.
            WriteLiteral("    </ul>\r\n</div>\r\n\r\n<div class=\"tab-content tab-content-box\">\r\n    <div");

// The class value joins a literal part, tab-pane (flag true, written as is), with a computed part
// that is "active" or empty after a space, which gives "tab-pane active" for the selected pane and
// just tab-pane otherwise.
WriteAttribute("class", Tuple.Create(" class=\"", 3683), Tuple.Create("\"", 3811)
, Tuple.Create(Tuple.Create("", 3691), Tuple.Create("tab-pane", 3691), true)
            
            #line 53 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 3699), Tuple.Create<System.Object, System.Int32>(!Model.SearchType.HasValue || Model.SearchType == RequestorWebMVC.Models.SearchType.Tickets ? "active" : ""
            
            #line 53 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                   , 3700), false)
);

// The tickets pane starts with an empty results div and hiddenPageIndex at 0; a click on tab_a
// sets that index back to '0' before initSearchForTickets runs.
WriteLiteral(" id=\"tab_a\">\r\n        <div id=\"divSearchForTickets\" class=\"desktop-searchfor-results\">\r" +
"\n        </div>\r\n        <input id=\"hiddenPageIndex\" type=\"hidden\" value=\"0\" />\r\n " +
"   </div>\r\n    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 4000), Tuple.Create("\"", 4108)
, Tuple.Create(Tuple.Create("", 4008), Tuple.Create("tab-pane", 4008), true)
            
            #line 58 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 4016), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.TicketStickyNotes ? "active" : ""
            
            #line 58 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                    , 4017), false)
);

// The sticky notes pane holds only an empty table and a pager div addressed by their jqGrid ids,
// and it has no page index input of its own.
WriteLiteral(" id=\"tab_f\">\r\n        <table id=\"jqGridTicketStickyNotes\"></table>\r\n        <div i" +
"d=\"jqGridTicketStickyNotesPager\"></div>\r\n    </div>\r\n");

            
            #line 62 "..\..\Views\Desktop\SearchFor.cshtml"
    // Same module test as the customers tab, so the tab_c link and this pane are rendered together
    // or not at all.
    if (Model.RequestorModulesForUser.Contains(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.Customers)) {

            
            #line default
#line hidden
            WriteLiteral("        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 4344), Tuple.Create("\"", 4444)
, Tuple.Create(Tuple.Create("", 4352), Tuple.Create("tab-pane", 4352), true)
            
            #line 63 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 4360), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.Customers ? "active" : ""
            
            #line 63 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                     , 4361), false)
);

// hiddenCustomerPageIndex starts at 0 and is reset to '0' each time tab_c is clicked.
WriteLiteral(" id=\"tab_c\">\r\n            <div id=\"divSearchForCustomers\">\r\n            </div>\r" +
"\n            <input id=\"hiddenCustomerPageIndex\" type=\"hidden\" value=\"0\" />\r\n   " +
"     </div>\r\n");

            
            #line 67 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            WriteLiteral("    ");
            
            #line 68 "..\..\Views\Desktop\SearchFor.cshtml"
    // Same KnowledgeBase test as the tab_d link.
    if (Model.RequestorModulesForUser.Contains(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.KnowledgeBase)) {

            
            #line default
#line hidden
            WriteLiteral("        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 4728), Tuple.Create("\"", 4832)
, Tuple.Create(Tuple.Create("", 4736), Tuple.Create("tab-pane", 4736), true)
            
            #line 69 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 4744), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.KnowledgeBase ? "active" : ""
            
            #line 69 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                             , 4745), false)
);

// Empty table and pager for the knowledge base grid; the ids jqGridKnowledgeBase and
// jqGridKnowledgeBasePager are what script can look the elements up by.
WriteLiteral(" id=\"tab_d\">\r\n            <table id=\"jqGridKnowledgeBase\"></table>\r\n           " +
" <div id=\"jqGridKnowledgeBasePager\"></div>\r\n        </div>\r\n");

            
            #line 73 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            WriteLiteral("    ");
            
            #line 74 "..\..\Views\Desktop\SearchFor.cshtml"
    // Same Documents test as the tab_e link.
    if (Model.RequestorModulesForUser.Contains(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.Documents)) {

            
            #line default
#line hidden
            WriteLiteral("        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 5079), Tuple.Create("\"", 5179)
, Tuple.Create(Tuple.Create("", 5087), Tuple.Create("tab-pane", 5087), true)
            
            #line 75 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 5095), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.Documents ? "active" : ""
            
            #line 75 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                    , 5096), false)
);

// Empty table and pager for the documents grid, which follow the same pattern as the knowledge
// base pane.
WriteLiteral(" id=\"tab_e\">\r\n            <table id=\"jqGridDocuments\"></table>\r\n            <d" +
"iv id=\"jqGridDocumentsPager\"></div>\r\n        </div>\r\n");

            
            #line 79 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            // The users pane is written for every user, while the tab_g link that opens it exists
            // only for operators.
            WriteLiteral("    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 5326), Tuple.Create("\"", 5422)
, Tuple.Create(Tuple.Create("", 5334), Tuple.Create("tab-pane", 5334), true)
            
            #line 80 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 5342), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.Users ? "active" : ""
            
            #line 80 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                  , 5343), false)
);

// data-pagination-url is written empty; hiddenUserPageIndex starts at 0 alongside an empty results
// div.
WriteLiteral(" id=\"tab_g\" data-pagination-url=\"\">\r\n        <div id=\"divSearchForUsers\" class" +
"=\"desktop-searchfor-results\">\r\n        </div>\r\n        <input id=\"hiddenUserP" +
"ageIndex\" type=\"hidden\" value=\"0\" />\r\n    </div>\r\n");

            
            #line 85 "..\..\Views\Desktop\SearchFor.cshtml"
    if (Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.Galsabex.Allow && Model.LoggedUser.IsOperator) {

            
            #line default
#line hidden
            WriteLiteral("        <div");

// Same exact-equality active test as the tab_h link.
WriteAttribute("class", Tuple.Create(" class=\"", 5769), Tuple.Create("\"", 5870)
, Tuple.Create(Tuple.Create("", 5777), Tuple.Create("tab-pane", 5777), true)
            
            #line 86 "..\..\Views\Desktop\SearchFor.cshtml"
            , Tuple.Create(Tuple.Create(" ", 5785), Tuple.Create<System.Object, System.Int32>(Model.SearchType == RequestorWebMVC.Models.SearchType.GalsabexPackages ? "active" : ""
            
            #line 86 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                                                       , 5786), false)
);

// The parcel pane keeps its own page index, hiddenGalsabexPackagesPageIndex, starting at 0.
WriteLiteral(" id=\"tab_h\">\r\n            <div id=\"divSearchForGalsabexPackages\">\r\n            </d" +
"iv>\r\n            <input id=\"hiddenGalsabexPackagesPageIndex\" type=\"hidden\" value=\"0\"" +
" />\r\n        </div>\r\n");

            
            #line 90 "..\..\Views\Desktop\SearchFor.cshtml"
    }

            
            #line default
#line hidden
            // Everything from here to the end is one inline script element; server-side values are
            // spliced into its JavaScript text.
            WriteLiteral(@"</div>

<script type=""text/javascript"">
    var searchValue = '");

            
            #line 94 "..\..\Views\Desktop\SearchFor.cshtml"
                  // JavaScriptStringEncode escapes quotes, backslashes and control characters, so
                  // the search text stays inside the single-quoted literal, and Html.Raw stops
                  // Razor from HTML-encoding the result a second time, which inside a script
                  // element would leave entity text such as &amp; in the string literally.
                  Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model.SearchText)));

            
            #line default
#line hidden
            // The empty-message variables that follow are jQuery objects built from markup
            // strings: detached divs with class hidden, each holding one localized message.
            WriteLiteral(@"';

    var selectedTab = ""Tickets"";

    var emptyMsgCustomersDiv = $(""<div style='padding:5px;' class='hidden'><span>");

            
            #line 98 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                 // Write HTML-encodes the resource text, so a double
                                                                                 // quote in it becomes &quot; and cannot end the
                                                                                 // surrounding double-quoted JavaScript string, while
                                                                                 // jQuery turns the entity back into a quote when it
                                                                                 // parses the markup.
                                                                                 Write(LocalResources.Desktop.SearchFor.ThereIsNotCustomers);

            
            #line default
#line hidden
            WriteLiteral("</span></div>\");\r\n    var emptyMsgKnowlegeBaseDiv = $(\"<div style=\'padding:5" +
"px;\' class=\'hidden\'><span>");

            
            #line 99 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                     Write(LocalResources.Desktop.SearchFor.ThereIsNotKnowledgeBase);

            
            #line default
#line hidden
            WriteLiteral("</span></div>\");\r\n    var emptyMsgDocumentsDiv = $(\"<div style=\'padding:5px;" +
"\' class=\'hidden\'><span>");

            
            #line 100 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                Write(LocalResources.Desktop.SearchFor.ThereIsNotDocuments);

            
            #line default
#line hidden
            WriteLiteral("</span></div>\");\r\n    var emptyMsgTicketStickyNotesDiv = $(\"<div style=\'padd" +
"ing:5px;\' class=\'hidden\'><span>");

            
            #line 101 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                                             Write(LocalResources.Desktop.SearchFor.ThereIsNotTicketStickyNotes);

            
            #line default
#line hidden
            WriteLiteral("</span></div>\");\r\n    var emptyMsgUsersDiv = $(\"<div style=\'padding:5px;\' cl" +
"ass=\'hidden\'><span>");

            
            #line 102 "..\..\Views\Desktop\SearchFor.cshtml"
                                                                         Write(LocalResources.Desktop.SearchFor.ThereIsNotUsers);

            
            #line default
#line hidden
            // The flags are top-level var declarations, so they are globals that any script on the
            // page can read and change, and all of them start false. Handlers are bound inside
            // document ready so the elements exist first; keyCode 13 is Enter, so Enter in
            // searchinput runs the same search() as the button. The tab_a and tab_c clicks reset
            // their page index to '0' before initializing, and the other tabs call their init
            // directly.
            WriteLiteral(@"</span></div>"");

    var reloadCounts = false;
    var firstCompleteLoadTicketGrid = false;
    var customersGridWasInit = false;
    var knowledgeBaseGridWasInit = false;
    var documentsGridWasInit = false;
    var ticketStickyNotesGridWasInit = false;
    var usersGridWasInit = false;

    $(document).ready(function () {
        $("".btn-search-second"").click(function () {
            search();
        });
        $(""#searchinput"").keyup(function (event) {
            if (event.keyCode == 13) {
                search();
            }
        });
        $("".tab_a"").click(function () {
            $('#hiddenPageIndex').val('0');
            initSearchForTickets();
        });
        $("".tab_c"").click(function () {
            $('#hiddenCustomerPageIndex').val('0');
            initSearchForCustomers();
        });
        $("".tab_d"").click(function () {
            initJqGridKnowledgeBase();
        });
        $("".tab_e"").click(function () {
            initJqGridDocuments();
        });
        $("".tab_f"").click(function () {
            initJqTicketStickyNotes();
        });
        $("".tab_g"").click(function () {
            initJqUsers();
        });
        $("".tab_h"").click(function () {
            initGalsabexPackages();
        });

");

            
            #line 162 "..\..\Views\Desktop\SearchFor.cshtml"
            
            #line default
#line hidden
            
            #line 162 "..\..\Views\Desktop\SearchFor.cshtml"
              
            // The server emits exactly one init call into the ready handler at most, chosen by the
            // same tests the active classes use: null or Tickets gives initSearchForTickets,
            // otherwise the branch whose SearchType is equal wins. For example, SearchType Users
            // emits only initJqUsers(), and a value that matches no branch emits nothing.
            if (!Model.SearchType.HasValue || Model.SearchType == RequestorWebMVC.Models.SearchType.Tickets) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 164 "..\..\Views\Desktop\SearchFor.cshtml"
       // The emitted call sits after the click bindings in the ready handler, so the preselected
       // tab loads its results without a click.
       WriteLiteral("\r\n                initSearchForTickets();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 166 "..\..\Views\Desktop\SearchFor.cshtml"
            }
            else if (Model.SearchType == RequestorWebMVC.Models.SearchType.Customers) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 168 "..\..\Views\Desktop\SearchFor.cshtml"
       // Emitted when SearchType is Customers; this test reads only SearchType, not the module
       // list.
       WriteLiteral("\r\n                initSearchForCustomers();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 170 "..\..\Views\Desktop\SearchFor.cshtml"
            }
            else if (Model.SearchType == RequestorWebMVC.Models.SearchType.KnowledgeBase) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 172 "..\..\Views\Desktop\SearchFor.cshtml"
       // Emitted when SearchType is KnowledgeBase, which starts the same grid init that a tab_d
       // click would.
       WriteLiteral("\r\n                initJqGridKnowledgeBase();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 174 "..\..\Views\Desktop\SearchFor.cshtml"
            }
            else if (Model.SearchType == RequestorWebMVC.Models.SearchType.Documents) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 176 "..\..\Views\Desktop\SearchFor.cshtml"
       // Emitted when SearchType is Documents, which starts the same grid init that a tab_e click
       // would.
       WriteLiteral("\r\n                initJqGridDocuments();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 178 "..\..\Views\Desktop\SearchFor.cshtml"
            }
            else if (Model.SearchType == RequestorWebMVC.Models.SearchType.TicketStickyNotes) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 180 "..\..\Views\Desktop\SearchFor.cshtml"
       // Emitted when SearchType is TicketStickyNotes, which matches the tab_f click handler.
       WriteLiteral("\r\n                initJqTicketStickyNotes();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 182 "..\..\Views\Desktop\SearchFor.cshtml"
            }
            else if (Model.SearchType == RequestorWebMVC.Models.SearchType.GalsabexPackages) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 184 "..\..\Views\Desktop\SearchFor.cshtml"
       // Emitted when SearchType is GalsabexPackages; like the other branches, this test reads
       // only SearchType.
       WriteLiteral("\r\n                initGalsabexPackages();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 186 "..\..\Views\Desktop\SearchFor.cshtml"
            }
            else if (Model.SearchType == RequestorWebMVC.Models.SearchType.Users) {

            
            #line default
#line hidden
            WriteLiteral("            ");
            
            #line 188 "..\..\Views\Desktop\SearchFor.cshtml"
       // Emitted when SearchType is Users; because the branches test distinct values, their order
       // does not change which call is chosen.
       WriteLiteral("\r\n                initJqUsers();\r\n            ");
            
            #line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 190 "..\..\Views\Desktop\SearchFor.cshtml"
   }

            
            #line default
#line hidden
            // Closes the ready handler and the script element, so the init call chosen above is
            // the last statement the handler runs.
            WriteLiteral("        });\r\n</script>\r\n");
        }
        
        #pragma warning restore 1591
    }
}
