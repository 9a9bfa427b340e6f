/*
 * Renders the admin panel that sets who may submit new tickets for one service (the ServiceModel
 * in Model). An All/Selected button pair decides whether submitting is limited. The server draws
 * the starting state from NewTicketLimitedAccess, and inline scripts then switch it in the browser
 * and write "True" or "False" into a hidden input. Four tabbed jqGrid lists (users, internal
 * groups, customers, customer groups) load JSON by GET from Admin/Services endpoints keyed by
 * Model.Id. Each list has an add picker and a remove button that POST to matching endpoints and
 * then reload the grid. Each grid keeps its checked row ids in a page-level array that is
 * reapplied after every reload.
 */
#pragma warning disable 1591
namespace ASP
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.WebPages;
    using GlobalResources;
    using RequestorWebMVC.Models.Extensions;

    /// <summary>
    /// A view page typed to ServiceModel. The markup reads Id, NewTicketLimitedAccess,
    /// InternalGroups and hasActiveDirectory from Model, so those members must be filled before the
    /// view renders.
    /// </summary>
    public class _Page_Areas_Admin_Views_Services__Service_SubmittingByClients_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.ServiceModel>
    {

        #line hidden


        /// <summary>
        /// Holds no state and does no setup; all output is produced when Execute runs.
        /// </summary>
        public _Page_Areas_Admin_Views_Services__Service_SubmittingByClients_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running HttpApplication as global_asax. It uses a direct cast, so it throws
        /// InvalidCastException if the application instance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                // Context is the current request's HttpContext, so each request gets the
                // application instance serving that request.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole panel to the output in document order: heading and info text, the
        /// All/Selected toggle, the four tab panes, then one script block for the toggle and tabs
        /// and one block per list. Server values such as Model.Id and the starting visibility are
        /// fixed when this runs. Everything else happens in the browser after document ready.
        /// </summary>
        public override void Execute()
        {
// WriteLiteral emits its text unchanged, while Write, used for resource strings and model values,
// HTML-encodes its argument unless that argument is already an IHtmlString such as the result of
// Html.Raw.
WriteLiteral("\r\n<h2>");

            
            #line 34 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
// The heading text comes from the localized service resources, so its wording depends on the
// request culture.
Write(LocalResources.Services._Service.ServiceConsumers);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 36 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
// Explanatory text under the heading, also from resources and HTML-encoded by Write.
Write(LocalResources.Services._Service.ServiceConsumersInfo);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(">\r\n    <p>\r\n");

WriteLiteral("        ");

            
            #line 39 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
   // The hidden input is named after NewTicketLimitedAccess, so a form post containing it binds
   // back to that bool. Its id is overridden to hiddenNewTicketLimitedAccess because the
   // All/Selected click handlers look it up by that id and set it to "False" or "True".
   Write(Html.HiddenFor(m => m.NewTicketLimitedAccess, new { id = "hiddenNewTicketLimitedAccess" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessAll\"");

WriteLiteral(" type=\"button\"");

// The class is "btn" plus a token chosen from the model. For example, with NewTicketLimitedAccess
// false the All button renders as class="btn btn-primary" and the Selected button as "btn
// btn-default". With it true the two are swapped. The click handlers later swap these same two
// classes in the browser.
WriteAttribute("class", Tuple.Create(" class=\"", 498), Tuple.Create("\"", 574)
, Tuple.Create(Tuple.Create("", 506), Tuple.Create("btn", 506), true)
, Tuple.Create(Tuple.Create(" ", 509), Tuple.Create<System.Object, System.Int32>(!Model.NewTicketLimitedAccess ? "btn-primary" : "btn-default"
, 510), false)
);

WriteLiteral(">");

            
            #line 42 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                          // Button caption from resources. The button's id,
                                                                                                                          // btNewTicketLimitedAccessAll, is what the general
                                                                                                                          // script binds its click handler to.
                                                                                                                          Write(LocalResources.Services._Service.All);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessListed\"");

WriteLiteral(" type=\"button\"");

// This is the mirror of the All button's condition: Selected is highlighted only when
// NewTicketLimitedAccess is true, so exactly one of the pair starts as btn-primary.
WriteAttribute("class", Tuple.Create(" class=\"", 693), Tuple.Create("\"", 768)
, Tuple.Create(Tuple.Create("", 701), Tuple.Create("btn", 701), true)
, Tuple.Create(Tuple.Create(" ", 704), Tuple.Create<System.Object, System.Int32>(Model.NewTicketLimitedAccess ? "btn-primary" : "btn-default"
, 705), false)
);

WriteLiteral(">");

            
            #line 43 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                      Write(LocalResources.Services._Service.Selected);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n\r\n        <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessInfo\"");

// The info span gets "info hidden" when access is not limited and "info " when it is. The Selected
// handler shows it and the All handler hides it.
WriteAttribute("class", Tuple.Create(" class=\"", 888), Tuple.Create("\"", 949)
, Tuple.Create(Tuple.Create("", 896), Tuple.Create("info", 896), true)
, Tuple.Create(Tuple.Create(" ", 900), Tuple.Create<System.Object, System.Int32>(!Model.NewTicketLimitedAccess ? "hidden" : ""
, 901), false)
);

WriteLiteral(">");

            
            #line 45 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                       // DisplayNameFor writes the property's display name
                                                                                                                       // taken from its metadata, not its true/false value.
                                                                                                                       Write(Html.DisplayNameFor(m => m.NewTicketLimitedAccess));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </p>\r\n    <div");

WriteLiteral(" id=\"divNewTicketLimitedAccess\"");

// The whole tabbed list area starts with class "hidden" when access is not limited, and otherwise
// with an empty class. The handlers use jQuery show/hide on this id, which set inline display
// instead of editing the class.
WriteAttribute("class", Tuple.Create(" class=\"", 1060), Tuple.Create("\"", 1116)
, Tuple.Create(Tuple.Create("", 1068), Tuple.Create<System.Object, System.Int32>(!Model.NewTicketLimitedAccess ? "hidden" : ""
, 1068), false)
);

// The anchors' href values must equal the tab pane ids below, because both Bootstrap's tab
// switching and the width-fix handler use the href to find the pane. The first item carries
// "active" to match the first pane.
WriteLiteral(">\r\n\r\n        <!-- Nav tabs -->\r\n        <ul");

WriteLiteral(" id=\"tabs-NewTicketLimitedAccess\"");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(">\r\n            <li");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tabNewTicketLimitedAccessUsers\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

            
            #line 51 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                         // The badge span next to each tab label starts empty
                                                                                                                                         // and is filled with the row count in that grid's
                                                                                                                                         // loadComplete callback.
                                                                                                                                         Write(LocalResources.Services._Service.Users);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessUsersCount\"");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tabNewTicketLimitedAccessInternalGroups\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

            
            #line 52 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                                              Write(LocalResources.Services._Service.InternalGroups);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessInternalGroupsCount\"");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tabNewTicketLimitedAccessCustomers\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

            
            #line 53 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                                     Write(LocalResources.Services._Service.Customers);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessCustomersCount\"");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tabNewTicketLimitedAccessCustomerGroups\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

            
            #line 54 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                                            Write(LocalResources.Services._Service.CustomerGroups);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessCustomerGroupsCount\"");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></a></li>\r\n        </ul>\r\n\r\n        <!-- Tab panes -->\r\n        <div");

WriteLiteral(" class=\"tab-content margin-top-big\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"tab-pane active\"");

WriteLiteral(" id=\"tabNewTicketLimitedAccessUsers\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"margin-top margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 60 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                   // Renders the user picker with id ddlUserAdd. The add handler reads its value
                   // by that id and clears it after a successful add. The meaning of the many
                   // positional flags is set by the UsersAjaxSelect2 helper.
                   Write(Html.UsersAjaxSelect2("", null, new { id = "ddlUserAdd" }, "300px", null, false, false, true, true, false, false, null, null, false, true, false, true, false, false));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <button");

// The add button's id ties it to the click handler that posts the picked user.
WriteLiteral(" id=\"btNewTicketLimitedAccessUsersAdd\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

            
            #line 63 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                    Write(Global.AddItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <span");

// This "Selected: n" label starts hidden. displayMultipleSelection_Users toggles it and writes the
// number of checked rows into its badge.
WriteLiteral(" id=\"lbNewTicketLimitedAccessUsersSelected\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 65 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                   Write(Global.Selected);

            
            #line default
            #line hidden
WriteLiteral(": <span");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></span>\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessUsersRemove\"");

// The remove button starts disabled and is enabled only while the users selection array is
// non-empty, so a bulk remove can't be sent with no ids.
WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default btn-sm margin-left\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-unlink\"");

WriteLiteral("></i> ");

            
            #line 66 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                   Write(Global.RemoveItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <table");

// The empty table and the div after it are the elements the users script turns into the jqGrid and
// its pager. Their ids must match the script.
WriteLiteral(" id=\"jqGridNewTicketLimitedAccessUsers\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessUsersPager\"");

WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tabNewTicketLimitedAccessInternalGroups\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"margin-top margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 75 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                   // Unlike the other pickers, this one is named InternalGroupId and gets
                   // Model.InternalGroups as its data. Its id, ddlInternalGroupsAdd, is what the
                   // add handler reads.
                   Write(Html.InternalGroupsAjaxSelect2("InternalGroupId", Model.InternalGroups, new { id = "ddlInternalGroupsAdd" }, "300px", null, false, true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessInternalGroupsAdd\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

            
            #line 78 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                    Write(Global.AddItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessInternalGroupsSelected\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 80 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                           Write(Global.Selected);

            
            #line default
            #line hidden
WriteLiteral(": <span");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></span>\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessInternalGroupsRemove\"");

WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default btn-sm margin-left\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-unlink\"");

WriteLiteral("></i> ");

            
            #line 81 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                   Write(Global.RemoveItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <table");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessInternalGroups\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessInternalGroupsPager\"");

WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tabNewTicketLimitedAccessCustomers\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"margin-top margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 88 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                   // Customer picker with id ddlCustomerAdd, read and cleared by the customers add
                   // handler. The positional arguments are interpreted by CustomersAjaxSelect2.
                   Write(Html.CustomersAjaxSelect2(null, null, new { id = "ddlCustomerAdd" }, 300, 0, false, false, true, null, true, null, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessCustomersAdd\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

            
            #line 90 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                    Write(Global.AddItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessCustomersSelected\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 92 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                         Write(Global.Selected);

            
            #line default
            #line hidden
WriteLiteral(": <span");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></span>\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessCustomersRemove\"");

WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default btn-sm margin-left\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-unlink\"");

WriteLiteral("></i> ");

            
            #line 93 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                   Write(Global.RemoveItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <table");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessCustomers\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessCustomersPager\"");

WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tabNewTicketLimitedAccessCustomerGroups\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"margin-top margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 100 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                   // This call passes named arguments for width, search length, license check and
                   // allowMultiple. The remaining settings come from the helper's defaults. Its
                   // id, ddlCustomerGroupAdd, is read by the customer groups add handler.
                   Write(Html.CustomerGroupsAjaxSelect2(null, null, new { id = "ddlCustomerGroupAdd" }, imgParentWidth: 300, searchLength: 0, checkEnabledLicense: false, allowMultiple: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessCustomerGroupsAdd\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

            
            #line 102 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                    Write(Global.AddItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessCustomerGroupsSelected\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 104 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                              Write(Global.Selected);

            
            #line default
            #line hidden
WriteLiteral(": <span");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></span>\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessCustomerGroupsRemove\"");

WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default btn-sm margin-left\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-unlink\"");

WriteLiteral("></i> ");

            
            #line 105 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                   Write(Global.RemoveItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <table");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessCustomerGroups\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessCustomerGroupsPager\"");

// Closes the markup, then starts the scripts. All sets the hidden input to "False", hides the list
// area and the info span, and swaps the button classes. Selected does the reverse with "True".
// These two handlers post nothing and only change the hidden input. The tab handler prevents the
// anchor jump, shows the tab, then sets the grid in the chosen pane to the width of the element
// around its jqGrid wrapper, so the grid fills its pane instead of the fixed width it was created
// with. The users block starts with its shared selection array.
WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n       " +
" </div>\r\n    </div>\r\n</div>\r\n\r\n<script>\r\n <!--    general-- >\r\n        $(docum" +
"ent).ready(function () {\r\n            $(\"#btNewTicketLimitedAccessAll\").click" +
"(function () {\r\n                $(\"#btNewTicketLimitedAccessAll\").addClass" +
"(\"btn-primary\");\r\n                $(\"#btNewTicketLimitedAccessAll\").removeC" +
"lass(\"btn-default\");\r\n                $(\"#btNewTicketLimitedAccessListed\").a" +
"ddClass(\"btn-default\");\r\n                $(\"#btNewTicketLimitedAccessListed\"" +
").removeClass(\"btn-primary\");\r\n                $(\"#hiddenNewTicketLimitedAcc" +
"ess\").val(\"False\");\r\n                $(\"#divNewTicketLimitedAccess\").hide(" +
"\'fast\');\r\n                $(\"#lbNewTicketLimitedAccessInfo\").hide();\r\n     " +
"       });\r\n\r\n            $(\"#btNewTicketLimitedAccessListed\").click(functi" +
"on () {\r\n                $(\"#btNewTicketLimitedAccessListed\").addClass(\"btn" +
"-primary\");\r\n                $(\"#btNewTicketLimitedAccessListed\").removeClas" +
"s(\"btn-default\");\r\n                $(\"#btNewTicketLimitedAccessAll\").addCla" +
"ss(\"btn-default\");\r\n                $(\"#btNewTicketLimitedAccessAll\").removeC" +
"lass(\"btn-primary\");\r\n                $(\"#hiddenNewTicketLimitedAccess\").val" +
"(\"True\");\r\n                $(\"#divNewTicketLimitedAccess\").show(\'fast\');\r\n " +
"               $(\"#lbNewTicketLimitedAccessInfo\").show();\r\n            });" +
"\r\n\r\n            $(\'#tabs-NewTicketLimitedAccess a\').click(function (e) {\r\n" +
"                e.preventDefault();\r\n                $(this).tab(\'show\');\r\n" +
"\r\n                if ($(this).attr(\'href\') == \'#tabNewTicketLimitedAccessUser" +
"s\') {\r\n                    $(\"#jqGridNewTicketLimitedAccessUsers\").jqGrid(\"s" +
"etGridWidth\",\r\n                        $(\"#jqGridNewTicketLimitedAccessUsers" +
"\").closest(\'.ui-jqgrid\').parent().width()\r\n                    );\r\n          " +
"      }\r\n                else if ($(this).attr(\'href\') == \'#tabNewTicketLimi" +
"tedAccessInternalGroups\') {\r\n                    $(\"#jqGridNewTicketLimitedAc" +
"cessInternalGroups\").jqGrid(\"setGridWidth\",\r\n                        $(\"#jqGri" +
"dNewTicketLimitedAccessInternalGroups\").closest(\'.ui-jqgrid\').parent().width()" +
"\r\n                    );\r\n                }\r\n                else if ($(this" +
").attr(\'href\') == \'#tabNewTicketLimitedAccessCustomers\') {\r\n                 " +
"   $(\"#jqGridNewTicketLimitedAccessCustomers\").jqGrid(\"setGridWidth\",\r\n      " +
"                  $(\"#jqGridNewTicketLimitedAccessCustomers\").closest(\'.ui-jqg" +
"rid\').parent().width()\r\n                    );\r\n                }\r\n         " +
"       else if ($(this).attr(\'href\') == \'#tabNewTicketLimitedAccessCustomerGr" +
"oups\') {\r\n                    $(\"#jqGridNewTicketLimitedAccessCustomerGroups\"" +
").jqGrid(\"setGridWidth\",\r\n                        $(\"#jqGridNewTicketLimitedA" +
"ccessCustomerGroups\").closest(\'.ui-jqgrid\').parent().width()\r\n               " +
"     );\r\n                }\r\n            });\r\n\r\n        }); //end document r" +
"eady\r\n\r\n</script>\r\n\r\n<!-- Users -->\r\n<script>\r\n    var selectedIds_Users" +
" = [];\r\n\r\n    $(document).ready(function () {\r\n        var emptyMsgUsersD" +
"iv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 217 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                // Text for the "no items" message div, HTML-encoded
                                                                                // into a jQuery HTML string. The div starts with
                                                                                // class hidden and is inserted after the grid once
                                                                                // the grid is built.
                                                                                Write(LocalResources.Services._Service.ThereAreNoItems);

            
            #line default
            #line hidden
// The grid's data URL ends with serviceId, so each GET for page, sort or filter changes asks for
// the rows of this one service.
WriteLiteral(@"</span></div>"");

        $(""#jqGridNewTicketLimitedAccessUsers"").jqGrid({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessUsersData?serviceId=");

            
            #line 219 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                 // Model.Id is written straight into the query string
                                                                                                                 // of the data URL.
                                                                                                                 Write(Model.Id);

            
            #line default
            #line hidden
// UserProviderKey is the hidden key column, so jqGrid row ids are provider keys. Those ids go into
// selectedIds_Users, into setSelection after a reload, and into the bulk remove request. The
// avatar column is fixed at 55 pixels and excluded from the filter toolbar.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'UserProviderKey', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: ' ', name: 'Avatar', formatter: formatAvatar, width: 55, fixed: true, search: false},
                { label: """);

            
            #line 224 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // Column labels are written HTML-encoded into a double-quoted JavaScript
                      // string, so they appear in the header as the localized text.
                      Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.UserName);

            
            #line default
            #line hidden
// formatUserName builds this cell from both the name and the row's UserProviderKey, so the JSON
// rows must carry both.
WriteLiteral("\", name: \'UserName\', formatter: formatUserName, sortable: true, search: true" +
" },\r\n                { label: \"");

            
            #line 225 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Name);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'FullName\', sortable: true, search: true },\r\n                { lab" +
"el: \"");

            
            #line 226 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Email);

            
            #line default
            #line hidden
// onSelectAll gets the ids of the rows on the current page and passes each one through
// selectRowEvent_Users. loadComplete sets the badge from this.p.reccount, which is the number of
// rows loaded on the current page: 45 records with rowNum 20 show 20 on page 1. It then re-checks
// stored ids with setSelection(id, false), which does not fire onSelectRow, so no id is pushed
// twice. gridComplete stops clicks on the unlink icon from bubbling, so they don't also toggle the
// row's checkbox. The add handler does nothing when the picker value is null. After a successful
// post it reloads the grid and clears the picker, firing change so the picker shows the cleared
// state.
WriteLiteral(@""", name: 'Email', formatter: formatEmail, sortable: true, search: true },
                {
                    label: Localization_Actions,
                    name: ""actions"",
                    sortable: false,
                    formatter: userActionsFormatter,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 70,
                    align: 'center',
                }
            ],
            shrinkToFit: true,
            sortname: 'UserName',
            viewrecords: true,
            multiselect: true,
            width: 1200,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [10, 20, 50],
            onSelectRow: function (id, isSelected) {
                selectRowEvent_Users(id, isSelected);
            },
            onSelectAll: function (id, isSelected) {
                for (i = 0; i < id.length; i++) {
                    selectRowEvent_Users(id[i], isSelected)
                }
            },
            loadComplete: function (data) {
                //initBsTooltip();
                var count = this.p.reccount;
                emptyMsgUsersDiv.toggle(count == 0);
                $('#lbNewTicketLimitedAccessUsersCount').text(count);

                for (var i = 0; i < selectedIds_Users.length; i++) {
                    $(this).jqGrid('setSelection', selectedIds_Users[i], false);
                }
            },
            gridComplete: function () {
                $(""#jqGridNewTicketLimitedAccessUsers .remove-link"").click(function (e) {
                    e.stopPropagation();
                });
            },
            pager: ""#jqGridNewTicketLimitedAccessUsersPager"",
        });

        emptyMsgUsersDiv.insertAfter($(""#jqGridNewTicketLimitedAccessUsers"").parent());

        $('#jqGridNewTicketLimitedAccessUsers').jqGrid('filterToolbar');


        $('#btNewTicketLimitedAccessUsersAdd').click(function () {

            if ($('#ddlUserAdd').val() != null) {
                $.post(
                    RQ_URL + '/Admin/Services/NewTicketLimitedAccessUsersAdd',
                    {
                        serviceId: ");

            
            #line 286 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Model.Id is placed unquoted in the POST object literal, so its
                              // rendered text must be a valid JavaScript literal, such as a
                              // number.
                              Write(Model.Id);

            
            #line default
            #line hidden
// escapeGridHtml turns null or undefined into '' and escapes the five HTML-special characters,
// ampersand first so earlier replacements are not escaped again. For example 'a&<b>' becomes
// 'a&amp;&lt;b&gt;'. formatUserName links to the user's account page by provider key. formatEmail
// returns '' for a null address, and otherwise a mailto link plus a grey warning icon when
// EmailConfirmed is false. formatAvatar passes the server value through unchanged as HTML.
WriteLiteral(@",
                        UserId: $('#ddlUserAdd').val(),
                    },
                    function (data) {
                    },
                    ""json""
                )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () {
                        $('#jqGridNewTicketLimitedAccessUsers').trigger('reloadGrid');
                        $(""#ddlUserAdd"").val('').trigger('change');
                    });
            }
        });

        $('#btNewTicketLimitedAccessUsersRemove').click(function () {
            removeUsers(selectedIds_Users);
        });
    });

    function escapeGridHtml(value) {
        return value == null ? '' : String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
    }

    function formatUserName(cellValue, options, rowObject){
        var html = ""<a href='"" + RQ_URL + ""/Account/User/"" + escapeGridHtml(rowObject.UserProviderKey) + ""' >"" + escapeGridHtml(cellValue) + ""</a>"";
        return html;
    }

    function formatEmail(cellValue, options, rowObject){
        var html = """";

        if (cellValue != null) {
            html = '<a href=""mailto:' + escapeGridHtml(cellValue) + '"">' + escapeGridHtml(cellValue) +  '</a>';

            if (!rowObject.EmailConfirmed) {
                html += ' <i class=""fa fa-exclamation-triangle"" aria-hidden=""true"" title=""");

            
            #line 317 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                           // Html.Raw writes the unverified-email text without
                                                                                           // encoding into the icon's title attribute inside a
                                                                                           // single-quoted JavaScript string.
                                                                                           Write(Html.Raw(GlobalResources.Global.UnverifiedEmail));

            
            #line default
            #line hidden
// The row action link calls removeUsers with a one-element array holding the row's provider key in
// quotes, so it takes the same path as the bulk remove. removeUsers posts the service id and the
// key array. jQuery sends arrays under bracketed keys, as in userIds[]=a&userIds[]=b. Because
// cleanup sits in complete, it runs after success and after failure: on error an alert shows the
// response text, and the selection is cleared and the grid reloaded anyway.
WriteLiteral(@""" style=""color: gray;""></i>';
            }
        }

        return html;
    }

    function formatAvatar(cellValue, options, rowObject){
        return cellValue;
    }

    function userActionsFormatter(cellValue, options, rowObject, action) {
        return '<a href=""javascript:removeUsers([\'' + rowObject.UserProviderKey + '\']);"" class=""jqgrid-bootstrap-table-delete remove-link"" title=""' + Localization_RemoveItem + '""><i class=""fas fa-unlink""></i></a>';
    }

    function removeUsers(usersIds) {
        OnAjaxBegin();
        $.ajax({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessUsersRemoveMultiple',
            data: {
                serviceId: ");

            
            #line 338 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // The same service id as the grid URL, so the remove applies to the
                              // service this panel was rendered for.
                              Write(Model.Id);

            
            #line default
            #line hidden
// selectRowEvent_Users keeps the array free of duplicates. For example, from [] checking "k1"
// gives ["k1"], checking "k1" again leaves ["k1"], and unchecking it gives []. Unchecking an id
// that is not present changes nothing. Ids from other pages stay in the array, so a bulk remove
// sends selections made across pages. clearSelection_Users replaces the array with a new empty one
// and refreshes the button and label.
WriteLiteral(@",
                userIds: usersIds,
            },
            type: ""POST"",
            error: function (error) { alert(error.responseText); },
            complete: function () {
                OnAjaxComplete();
                clearSelection_Users();
                $('#jqGridNewTicketLimitedAccessUsers').trigger(""reloadGrid"");
            }
        });
    }

    function selectRowEvent_Users(id, isSelected) {
        if (isSelected) {
            //item selected, add index to array
            if (selectedIds_Users.indexOf(id) == -1) {
                selectedIds_Users.push(id);
            }
        }
        else {
            //item deselected, remove from array
            var index = selectedIds_Users.indexOf(id)

            if (index != -1) {
                selectedIds_Users.splice(index, 1);
            }
        }

        displayMultipleSelection_Users();
    }

    function displayMultipleSelection_Users() {
        $('#btNewTicketLimitedAccessUsersRemove').prop('disabled', selectedIds_Users.length == 0);
        $('#lbNewTicketLimitedAccessUsersSelected').toggle(selectedIds_Users.length > 0);
        $('#lbNewTicketLimitedAccessUsersSelected .badge').text(selectedIds_Users.length);
    }

    function clearSelection_Users() {
        selectedIds_Users = [];
        displayMultipleSelection_Users();
    }
</script>
<!-- END Users -->
<!-- InternalGroups -->
<script>
    var selectedIds_InternalGroups = [];

    $(document).ready(function () {
        var emptyMsgInternalGroupsDiv = $(""<div style='padding:5px;' class='hidden'><span>");

            
            #line 392 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                             // The same hidden "no items" div pattern as the
                                                                                             // users grid, this one for internal groups.
                                                                                             Write(LocalResources.Services._Service.ThereAreNoItems);

            
            #line default
            #line hidden
WriteLiteral(@"</span></div>"");
        var hasActiveDirectory = (");

            
            #line 393 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                             // The bool prints as "True" or "False". Lowercasing turns it into the
                             // JavaScript literal true or false, and the comparison with true
                             // yields a real boolean. For example, hasActiveDirectory false gives
                             // (false == true), which is false.
                             Write(Model.hasActiveDirectory.ToString().ToLower());

            
            #line default
            #line hidden
WriteLiteral(@" == true);        
        var selectTypes = ':");

            
            #line 394 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // selectTypes is a jqGrid select-filter list of value:label pairs joined by
                      // semicolons. The first pair has an empty value labeled with the All text,
                      // so picking it applies no type filter. Html.Raw keeps the labels unencoded.
                      Write(Html.Raw(GlobalResources.Global.All));

            
            #line default
            #line hidden
// The AD option's label begins with a Windows icon, so the select filter shows the icon before the
// localized AD type name.
WriteLiteral(";AD:<i class=\"fab fa-windows\" aria-hidden=\"true\"></i> ");

            
            #line 394 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                               Write(Html.Raw(LocalResources.InternalGroups.Index.TypeAD));

            
            #line default
            #line hidden
// The last pair has the value RQ, which is the type code formatType and
// internalGroupsEditFormatter test for.
WriteLiteral(";RQ:");

            
            #line 394 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                                                                                               Write(Html.Raw(LocalResources.InternalGroups.Index.TypeRequestor));

            
            #line default
            #line hidden
// Closes selectTypes and starts the internal groups grid, whose data URL is keyed by the same
// service id.
WriteLiteral(@"';

        $(""#jqGridNewTicketLimitedAccessInternalGroups"").jqGrid({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessInternalGroupsData?serviceId=");

            
            #line 396 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                               Write(Model.Id);

            
            #line default
            #line hidden
// Here the key column is Id, so row ids, the selection array and the remove request all use group
// ids.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: '");

            
            #line 401 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      Write(LocalResources.InternalGroups.Index.Name);

            
            #line default
            #line hidden
// internalGroupsEditFormatter turns the name into an icon and edit link, using the row's Type,
// Color and Id besides the name.
WriteLiteral("\', name: \'Name\', width: 170, formatter: internalGroupsEditFormatter, search:" +
" true },\r\n                { label: \'<center>");

            
            #line 402 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                  Write(LocalResources.InternalGroups.Index.Type);

            
            #line default
            #line hidden
// The Type column filters with one "eq" select built from selectTypes. It is hidden entirely when
// hasActiveDirectory is false, since that flag is written into its hidden option.
WriteLiteral("</center>\', name: \'Type\', index: \'Type\', width: 100, formatter: formatType, s" +
"earch: true, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: selectTypes" +
" }, align: \"center\", hidden: !hasActiveDirectory },\r\n                { label:" +
" \'<center>");

            
            #line 403 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                  Write(LocalResources.InternalGroups.Index.Users);

            
            #line default
            #line hidden
// UsersCount is shown but not searchable or sortable. The selection, reload and empty-message
// callbacks below work as in the users grid, but on selectedIds_InternalGroups and this grid's own
// badge and ids.
WriteLiteral(@"</center>', name: 'UsersCount', width: 70, search: false, sortable: false, align: ""center"" },
                {
                    label: Localization_Actions,
                    name: ""actions"",
                    sortable: false,
                    formatter: internalGroupsActionsFormatter,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 70,
                    align: 'center',
                }
            ],
            shrinkToFit: true,
            sortname: 'UserName',
            viewrecords: true,
            multiselect: true,
            width: 1200,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [10, 20, 50],
            onSelectRow: function (id, isSelected) {
                selectRowEvent_InternalGroups(id, isSelected);
            },
            onSelectAll: function (id, isSelected) {
                for (i = 0; i < id.length; i++) {
                    selectRowEvent_InternalGroups(id[i], isSelected)
                }
            },
            loadComplete: function (data) {
                //initBsTooltip();
                var count = this.p.reccount;
                emptyMsgInternalGroupsDiv.toggle(count == 0);
                $('#lbNewTicketLimitedAccessInternalGroupsCount').text(count);

                for (var i = 0; i < selectedIds_InternalGroups.length; i++) {
                    $(this).jqGrid('setSelection', selectedIds_InternalGroups[i], false);
                }
            },
            gridComplete: function () {
                $(""#jqGridNewTicketLimitedAccessInternalGroups .remove-link"").click(function (e) {
                    e.stopPropagation();
                });
            },
            pager: ""#jqGridNewTicketLimitedAccessInternalGroupsPager"",
        });

        emptyMsgInternalGroupsDiv.insertAfter($(""#jqGridNewTicketLimitedAccessInternalGroups"").parent());

        $('#jqGridNewTicketLimitedAccessInternalGroups').jqGrid('filterToolbar');


        $('#btNewTicketLimitedAccessInternalGroupsAdd').click(function () {

            if ($('#ddlInternalGroupsAdd').val() != null) {
                $.post(
                    RQ_URL + '/Admin/Services/NewTicketLimitedAccessInternalGroupsAdd',
                    {
                        serviceId: ");

            
            #line 459 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Service id for the internal group add request, written as in the
                              // users block.
                              Write(Model.Id);

            
            #line default
            #line hidden
// The picked value goes out as internalGroup. The row action link puts rowObject.Id unquoted into
// the array, so ids here are numbers in the call. internalGroupsEditFormatter picks a Windows icon
// for type AD or a users icon for RQ, colors it from rowObject.Color, and links the name to
// /InternalGroups/Edit/{Id}. The color, id and name pass through escapeGridHtml. formatType for AD
// builds a Windows icon and a link to the AD user group detail page by AdUserGroupId.
WriteLiteral(@",
                        internalGroup: $('#ddlInternalGroupsAdd').val(),
                    },
                    function (data) {
                    },
                    ""json""
                )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () {
                        $('#jqGridNewTicketLimitedAccessInternalGroups').trigger('reloadGrid');
                        $(""#ddlInternalGroupsAdd"").val('').trigger('change');
                    });
            }
        });

        $('#btNewTicketLimitedAccessInternalGroupsRemove').click(function () {
            removeInternalGroups(selectedIds_InternalGroups);
        });
    });
        
    function internalGroupsActionsFormatter(cellValue, options, rowObject, action) {
        return '<a href=""javascript:removeInternalGroups([' + rowObject.Id + ']);"" class=""jqgrid-bootstrap-table-delete remove-link"" title=""' + Localization_RemoveItem + '""><i class=""fas fa-unlink""></i></a>';
    }

    function internalGroupsEditFormatter(cellValue, options, rowObject) {
        var nameLinkHtml = '';
        if (rowObject.Type == 'AD') nameLinkHtml = ""<i class='fab fa-windows fa-fw' "";
        else if (rowObject.Type == 'RQ') nameLinkHtml = ""<i class='fas fa-users fa-fw' "";
        nameLinkHtml += ""style='color: "" + escapeGridHtml(rowObject.Color) + ""'></i> <a href='"" + RQ_URL + ""/InternalGroups/Edit/"" + escapeGridHtml(rowObject.Id) + ""' >""+escapeGridHtml(cellValue)+""</a>"";
        return nameLinkHtml;
    }
    
    function formatType(cellValue, options, rowObject) {
        var html = '';
        if (cellValue == 'AD') html = '<i class=""fab fa-windows"" aria-hidden=""true""></i> <a href=""' + RQ_URL + '/Admin/AdUserGroups/AdUserGroupDetail/' + escapeGridHtml(rowObject.AdUserGroupId) + '""> ");

            
            #line 510 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                             // The AD type label, written unencoded by Html.Raw,
                                                                                                                             // becomes the link text in the Type cell.
                                                                                                                             Write(Html.Raw(LocalResources.InternalGroups.Index.TypeAD));

            
            #line default
            #line hidden
// Ends the AD branch and starts the RQ branch, which shows only the Requestor label with no link.
WriteLiteral("\';\r\n        else if (cellValue == \'RQ\') html = \'");

            
            #line 511 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                         // Any Type other than AD or RQ leaves html as '', so
                                                         // the cell is empty.
                                                         Write(Html.Raw(LocalResources.InternalGroups.Index.TypeRequestor));

            
            #line default
            #line hidden
// removeInternalGroups follows the same begin, POST and complete sequence as removeUsers, posting
// to the internal groups bulk-remove endpoint.
WriteLiteral(@"';
        return html;
    }

    function removeInternalGroups(internalGroupsIds) {
        OnAjaxBegin();
        $.ajax({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessInternalGroupsRemoveMultiple',
            data: {
                serviceId: ");

            
            #line 518 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Service id for the internal group bulk remove.
                              Write(Model.Id);

            
            #line default
            #line hidden
// The ids go out under internalGroupsIds. The selection helpers keep selectedIds_InternalGroups
// free of duplicates, enable the remove button only while it is non-empty, and empty it after
// every remove attempt.
WriteLiteral(@",
                internalGroupsIds: internalGroupsIds,
            },
            type: ""POST"",
            error: function (error) { alert(error.responseText); },
            complete: function () {
                OnAjaxComplete();
                clearSelection_InternalGroups();
                $('#jqGridNewTicketLimitedAccessInternalGroups').trigger(""reloadGrid"");
            }
        });
    }

    function selectRowEvent_InternalGroups(id, isSelected) {
        if (isSelected) {
            //item selected, add index to array
            if (selectedIds_InternalGroups.indexOf(id) == -1) {
                selectedIds_InternalGroups.push(id);
            }
        }
        else {
            //item deselected, remove from array
            var index = selectedIds_InternalGroups.indexOf(id)

            if (index != -1) {
                selectedIds_InternalGroups.splice(index, 1);
            }
        }

        displayMultipleSelection_InternalGroups();
    }

    function displayMultipleSelection_InternalGroups() {
        $('#btNewTicketLimitedAccessInternalGroupsRemove').prop('disabled', selectedIds_InternalGroups.length == 0);
        $('#lbNewTicketLimitedAccessInternalGroupsSelected').toggle(selectedIds_InternalGroups.length > 0);
        $('#lbNewTicketLimitedAccessInternalGroupsSelected .badge').text(selectedIds_InternalGroups.length);
    }

    function clearSelection_InternalGroups() {
        selectedIds_InternalGroups = [];
        displayMultipleSelection_InternalGroups();
    }
</script>
<!-- END InternalGroups -->
<!-- Customers -->
<script>
    var selectedIds_Customers = [];

    $(document).ready(function () {
        var emptyMsgCustomersDiv = $(""<div style='padding:5px;' class='hidden'><span>");

            
            #line 584 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                             // "No items" div for the customers grid, inserted
                                                                                             // after the grid and toggled by its row count.
                                                                                             Write(LocalResources.Services._Service.ThereAreNoItems);

            
            #line default
            #line hidden
// Customers grid data URL, again scoped to this service by serviceId.
WriteLiteral(@"</span></div>"");

        $(""#jqGridNewTicketLimitedAccessCustomers"").jqGrid({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessCustomersData?serviceId=");

            
            #line 586 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                  Write(Model.Id);

            
            #line default
            #line hidden
// The HasImage column shows a logo picked by customerLogoFormatter and is excluded from filtering.
// This grid and the customer groups grid start at width 1000 instead of 1200, and the tab handler
// resizes them when their tab is shown.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: ' ', name: 'HasImage', formatter: customerLogoFormatter, search: false, fixed: true, width: 100, classes: ""right"" },
                { label: '");

            
            #line 591 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // Customer name column label. customerNameFormatter renders the cell as a
                      // link.
                      Write(LocalResources.Customer.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Name\', formatter: customerNameFormatter, width: 170, index: \'Name" +
"\', search: true },\r\n                { label: \'");

            
            #line 592 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // UsersCount for customers is display-only: not searchable and not sortable.
                      Write(LocalResources.Customer.Index.Users);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'UsersCount', width: 70, class: ""right"", search: false, sortable: false },
                {
                    label: """);

            
            #line 594 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // Unlike the users and internal groups grids, the actions header here comes
                      // from the global resource Actions, written HTML-encoded into the string.
                      Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// Sorting starts on Name. The selection, reload, empty-message and bubbling callbacks match the
// other grids but use selectedIds_Customers and the customers element ids.
WriteLiteral(@""",
                    name: ""actions"",
                    sortable: false,
                    formatter: customerActionsFormatter,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 70,
                    align: 'center',
                }
            ],
            shrinkToFit: true,
            sortname: 'Name',
            viewrecords: true,
            multiselect: true,
            width: 1000,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [10, 20, 50],
            onSelectRow: function (id, isSelected) {
                selectRowEvent_Customers(id, isSelected);
            },
            onSelectAll: function (id, isSelected) {
                for (i = 0; i < id.length; i++) {
                    selectRowEvent_Customers(id[i], isSelected)
                }
            },
            loadComplete: function (data) {
                //initBsTooltip();
                var count = this.p.reccount;
                emptyMsgCustomersDiv.toggle(count == 0);
                $('#lbNewTicketLimitedAccessCustomersCount').text(count);

                for (var i = 0; i < selectedIds_Customers.length; i++) {
                    $(this).jqGrid('setSelection', selectedIds_Customers[i], false);
                }
            },
            gridComplete: function () {
                $(""#jqGridNewTicketLimitedAccessCustomers .remove-link"").click(function (e) {
                    e.stopPropagation();
                });
            },
            pager: ""#jqGridNewTicketLimitedAccessCustomersPager"",
        });

        emptyMsgCustomersDiv.insertAfter($(""#jqGridNewTicketLimitedAccessCustomers"").parent());

        $('#jqGridNewTicketLimitedAccessCustomers').jqGrid('filterToolbar');


        $('#btNewTicketLimitedAccessCustomersAdd').click(function () {
            if ($('#ddlCustomerAdd').val() != null) {
                $.post(
                    RQ_URL + '/Admin/Services/NewTicketLimitedAccessCustomersAdd',
                    {
                        serviceId: ");

            
            #line 651 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Service id for the customer add request.
                              Write(Model.Id);

            
            #line default
            #line hidden
// The picked customer goes out as CustomerId. customerNameFormatter returns '' when the name is
// null, and otherwise a link to /Customers/Edit/{Id}. customerLogoFormatter shows a building icon
// when HasImage is false, and otherwise an image loaded from /Customers/GetIcon/{Id}. The row
// action link passes the numeric Id in a one-element array to removeCustomers.
WriteLiteral(@",
                        CustomerId: $('#ddlCustomerAdd').val(),
                    },
                    function (data) {
                    },
                    ""json""
                )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () {
                        $('#jqGridNewTicketLimitedAccessCustomers').trigger('reloadGrid');
                        $(""#ddlCustomerAdd"").val('').trigger('change');
                    });
            }
        });

        $('#btNewTicketLimitedAccessCustomersRemove').click(function () {
            removeCustomers(selectedIds_Customers);
        });

    });

    function customerNameFormatter(cellValue, options, rowObject) {
        var companyHtml = cellValue != null ? ""<a href='"" + RQ_URL + ""/Customers/Edit/"" + escapeGridHtml(rowObject.Id) + ""'>"" + escapeGridHtml(cellValue) + ""</a>"" : """";
        return companyHtml;
    }

    function customerLogoFormatter(cellValue, options, rowObject) {
        return cellValue == false ? ""<i class='fa fa-building-o fa-2x' ></i>"" : ""<img src='"" + RQ_URL + ""/Customers/GetIcon/"" + escapeGridHtml(rowObject.Id) + ""' />"";
    }

    function customerActionsFormatter(cellValue, options, rowObject, action) {
        return '<a href=""javascript:removeCustomers([' + rowObject.Id + ']);"" class=""jqgrid-bootstrap-table-delete remove-link"" title=""' + Localization_RemoveItem + '""><i class=""fas fa-unlink""></i></a>';
    }

    function removeCustomers(customersIds) {
        OnAjaxBegin();
        $.ajax({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessCustomersRemoveMultiple',
            data: {
                serviceId: ");

            
            #line 712 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Service id for the customer bulk remove.
                              Write(Model.Id);

            
            #line default
            #line hidden
// The ids go out under customerIds. As with the other lists, complete clears selectedIds_Customers
// and reloads whether the POST succeeded or failed. selectRowEvent_Customers adds an id only if it
// is absent and removes it only if it is present.
WriteLiteral(@",
                customerIds: customersIds,
            },
            type: ""POST"",
            error: function (error) { alert(error.responseText); },
            complete: function () {
                OnAjaxComplete();
                clearSelection_Customers();
                $('#jqGridNewTicketLimitedAccessCustomers').trigger(""reloadGrid"");
            }
        });
    }

    function selectRowEvent_Customers(id, isSelected) {
        if (isSelected) {
            //item selected, add index to array
            if (selectedIds_Customers.indexOf(id) == -1) {
                selectedIds_Customers.push(id);
            }
        }
        else {
            //item deselected, remove from array
            var index = selectedIds_Customers.indexOf(id)

            if (index != -1) {
                selectedIds_Customers.splice(index, 1);
            }
        }

        displayMultipleSelection_Customers();
    }

    function displayMultipleSelection_Customers() {
        $('#btNewTicketLimitedAccessCustomersRemove').prop('disabled', selectedIds_Customers.length == 0);
        $('#lbNewTicketLimitedAccessCustomersSelected').toggle(selectedIds_Customers.length > 0);
        $('#lbNewTicketLimitedAccessCustomersSelected .badge').text(selectedIds_Customers.length);
    }

    function clearSelection_Customers() {
        selectedIds_Customers = [];
        displayMultipleSelection_Customers();
    }
</script>
<!-- END Customers -->
<!-- CustomerGroups -->
<script>
    var selectedIds_CustomerGroups = [];

    $(document).ready(function () {
        var emptyMsgCustomerGroupsDiv = $(""<div style='padding:5px;' class='hidden'><span>");

            
            #line 776 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                               // "No items" div for the customer groups grid.
                                                                                               Write(LocalResources.Services._Service.ThereAreNoItems);

            
            #line default
            #line hidden
WriteLiteral(@"</span></div>"");

        $(""#jqGridNewTicketLimitedAccessCustomerGroups"").jqGrid({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessCustomerGroupsData?serviceId=");

            
            #line 778 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                                                                                                                       // Customer groups data URL, keyed by the same
                                                                                                                       // service id as the other three grids.
                                                                                                                       Write(Model.Id);

            
            #line default
            #line hidden
// Id is the key column, so selection and removal use customer group ids.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: '");

            
            #line 783 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      Write(LocalResources.Administration.CustomerGroups.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Name\', formatter: customerGroupNameFormatter, width: 170, index: " +
"\'Name\', search: true },\r\n                { label: \'");

            
            #line 784 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // The second column shows CustomersCount under the number-of-companies
                      // label. It is neither searchable nor sortable.
                      Write(LocalResources.Administration.CustomerGroups.Index.NumberOfCompanies);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'CustomersCount', width: 70, class: ""right"", search: false, sortable: false },
                {
                    label: """);

            
            #line 786 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                      // Actions header from the global resource, as in the customers grid.
                      Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// Same grid options and callbacks as the customers grid, bound to selectedIds_CustomerGroups, the
// CustomerGroups badge ids and this grid's pager.
WriteLiteral(@""",
                    name: ""actions"",
                    sortable: false,
                    formatter: customerGroupActionsFormatter,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 70,
                    align: 'center',
                }
            ],
            shrinkToFit: true,
            sortname: 'Name',
            //autowidth: true,
            viewrecords: true,
            multiselect: true,
            width: 1000,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [10, 20, 50],
            onSelectRow: function (id, isSelected) {
                selectRowEvent_CustomerGroups(id, isSelected);
            },
            onSelectAll: function (id, isSelected) {
                for (i = 0; i < id.length; i++) {
                    selectRowEvent_CustomerGroups(id[i], isSelected)
                }
            },
            loadComplete: function (data) {
                //initBsTooltip();
                var count = this.p.reccount;
                emptyMsgCustomerGroupsDiv.toggle(count == 0);
                $('#lbNewTicketLimitedAccessCustomerGroupsCount').text(count);

                for (var i = 0; i < selectedIds_CustomerGroups.length; i++) {
                    $(this).jqGrid('setSelection', selectedIds_CustomerGroups[i], false);
                }
            },
            gridComplete: function () {
                $(""#jqGridNewTicketLimitedAccessCustomerGroups .remove-link"").click(function (e) {
                    e.stopPropagation();
                });
            },
            pager: ""#jqGridNewTicketLimitedAccessCustomerGroupsPager"",
        });

        emptyMsgCustomerGroupsDiv.insertAfter($(""#jqGridNewTicketLimitedAccessCustomerGroups"").parent());

        $('#jqGridNewTicketLimitedAccessCustomerGroups').jqGrid('filterToolbar');


        $('#btNewTicketLimitedAccessCustomerGroupsAdd').click(function () {
            if ($('#ddlCustomerGroupAdd').val() != null) {
                $.post(
                    RQ_URL + '/Admin/Services/NewTicketLimitedAccessCustomerGroupsAdd',
                    {
                        serviceId: ");

            
            #line 848 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Service id for the customer group add request.
                              Write(Model.Id);

            
            #line default
            #line hidden
// The picked value goes out as customerGroupId. customerGroupNameFormatter returns '' for a null
// name, and otherwise a group icon in rowObject.Color and a link to
// /Admin/CustomerGroups/Edit/{Id}. Color, id and name pass through escapeGridHtml. The row action
// link passes the numeric Id to removeCustomerGroups.
WriteLiteral(@",
                        customerGroupId: $('#ddlCustomerGroupAdd').val(),
                    },
                    function (data) {
                    },
                    ""json""
                )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () {
                        $('#jqGridNewTicketLimitedAccessCustomerGroups').trigger('reloadGrid');
                        $(""#ddlCustomerGroupAdd"").val('').trigger('change');
                    });
            }
        });

        $('#btNewTicketLimitedAccessCustomerGroupsRemove').click(function () {
            removeCustomerGroups(selectedIds_CustomerGroups);
        });

    });

    function customerGroupNameFormatter(cellValue, options, rowObject) {
        return cellValue != null ? ""<i class='fas fa-object-group' style='color: "" + escapeGridHtml(rowObject.Color) + ""'></i> <a class='inline-block' href='"" + RQ_URL + ""/Admin/CustomerGroups/Edit/"" + escapeGridHtml(rowObject.Id) + ""'>"" + escapeGridHtml(cellValue) + ""</a>"" : """";
    }

    function customerGroupActionsFormatter(cellValue, options, rowObject, action) {
        return '<a href=""javascript:removeCustomerGroups([' + rowObject.Id + ']);"" class=""jqgrid-bootstrap-table-delete remove-link"" title=""' + Localization_RemoveItem + '""><i class=""fas fa-unlink""></i></a>';
    }

    function removeCustomerGroups(customerGroupsIds) {
        OnAjaxBegin();
        $.ajax({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessCustomerGroupsRemoveMultiple',
            data: {
                serviceId: ");

            
            #line 910 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByClients.cshtml"
                              // Service id for the customer group bulk remove.
                              Write(Model.Id);

            
            #line default
            #line hidden
// The ids go out under customerGroupIds. complete clears selectedIds_CustomerGroups and reloads
// the grid after either outcome. The selection helpers then disable the remove button and hide the
// "Selected" label until a row is checked again.
WriteLiteral(@",
                customerGroupIds: customerGroupsIds,
            },
            type: ""POST"",
            error: function (error) { alert(error.responseText); },
            complete: function () {
                OnAjaxComplete();
                clearSelection_CustomerGroups();
                $('#jqGridNewTicketLimitedAccessCustomerGroups').trigger(""reloadGrid"");
            }
        });
    }

    function selectRowEvent_CustomerGroups(id, isSelected) {
        if (isSelected) {
            //item selected, add index to array
            if (selectedIds_CustomerGroups.indexOf(id) == -1) {
                selectedIds_CustomerGroups.push(id);
            }
        }
        else {
            //item deselected, remove from array
            var index = selectedIds_CustomerGroups.indexOf(id)

            if (index != -1) {
                selectedIds_CustomerGroups.splice(index, 1);
            }
        }

        displayMultipleSelection_CustomerGroups();
    }

    function displayMultipleSelection_CustomerGroups() {
        $('#btNewTicketLimitedAccessCustomerGroupsRemove').prop('disabled', selectedIds_CustomerGroups.length == 0);
        $('#lbNewTicketLimitedAccessCustomerGroupsSelected').toggle(selectedIds_CustomerGroups.length > 0);
        $('#lbNewTicketLimitedAccessCustomerGroupsSelected .badge').text(selectedIds_CustomerGroups.length);
    }

    function clearSelection_CustomerGroups() {
        selectedIds_CustomerGroups = [];
        displayMultipleSelection_CustomerGroups();
    }
</script>
<!-- END CustomerGroups -->
");

        }
    }
}
#pragma warning restore 1591
