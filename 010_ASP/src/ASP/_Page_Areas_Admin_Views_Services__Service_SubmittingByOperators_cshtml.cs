/*
 * Renders the admin panel that sets which operators may submit new tickets for one service, along
 * with the browser script that runs it. Execute writes the markup from top to bottom: an
 * All/Selected toggle tied through a hidden field to the model's NewTicketOperatorsLimitedAccess
 * flag, then two Bootstrap tabs, one for users and one for operator groups. Each tab holds a
 * Select2 picker, add and remove buttons and a jqGrid table. The scripts load each grid with GET
 * from the Services admin endpoints for Model.Id, add entries with POST and remove checked rows in
 * bulk. Each grid keeps its checked keys in a page-level array that lasts across paging and
 * reloads, and that array enables or disables its remove button.
 */
namespace ASP
{
    #line 2 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Html;
    
    #line 5 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    using RequestorWebMVC;
    
    using RequestorWebMVC.Areas;
    
    
    #line 1 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using RequestorWebMVC.Areas.Admin.Models;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using RequestorWebMVC.Areas.Admin.Models.ViewModels;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using RequestorWebMVC.Areas.Admin.Models.ViewModels.ServicesViewModels;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Linq.Expressions;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Typed view over ServiceModel. Execute reads Id, NewTicketOperatorsLimitedAccess,
    /// OperatorGroupsSelect2 and hasActiveDirectory from Model once, while the page is written, and
    /// never changes them.
    /// </summary>
    public class _Page_Areas_Admin_Views_Services__Service_SubmittingByOperators_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.ServiceModel> {
        public _Page_Areas_Admin_Views_Services__Service_SubmittingByOperators_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to global_asax with a direct cast, so reading this
        /// property throws InvalidCastException if the application instance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the whole panel in document order. Static markup goes out through WriteLiteral,
        /// and model-dependent pieces go through Write, which HTML-encodes plain strings, or
        /// through Html helpers. Element ids written here, such as
        /// hiddenNewTicketOperatorsLimitedAccess, divNewTicketOperatorsLimitedAccess and the jqGrid
        /// table ids, are the selectors the later script blocks depend on, so renaming one requires
        /// the matching change in the script text.
        /// </summary>
        public override void Execute() {
WriteLiteral("<h2>");

            
            #line 1 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
           // Heading and the info paragraph below it come from localized resources, so their text
           // depends on the request culture.
           Write(LocalResources.Services._Service.ServiceOperatorConsumers);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n<div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">\r\n    ");

            
            #line 3 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
Write(LocalResources.Services._Service.ServiceOperatorConsumersInfo);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(">    \r\n    <p>\r\n        ");

            
            #line 8 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
   // Hidden input that carries the All/Selected choice back on form post. The click handlers in
   // the script set its value to the strings "False" or "True", which the MVC model binder parses
   // back into the bool property, so the id given here must match the script's selector.
   Write(Html.HiddenFor(m => m.NewTicketOperatorsLimitedAccess, new { id="hiddenNewTicketOperatorsLimitedAccess" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" id=\"btNewTicketOperatorsLimitedAccessAll\"");

WriteLiteral(" type=\"button\"");

// Server-side initial state of the "All" button: it gets btn-primary when
// NewTicketOperatorsLimitedAccess is false, and btn-default otherwise. For example, a model with
// the flag true renders this button as btn-default and the next one as btn-primary. The click
// handlers later swap these same two classes, so this rendering and the script must stay in
// agreement.
WriteAttribute("class", Tuple.Create(" class=\"", 503), Tuple.Create("\"", 588)
            
            #line 10 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
, Tuple.Create(Tuple.Create("", 511), Tuple.Create("btn", 511), true)
, Tuple.Create(Tuple.Create(" ", 514), Tuple.Create<System.Object, System.Int32>(!Model.NewTicketOperatorsLimitedAccess ? "btn-primary" : "btn-default"
            
            #line default
            #line hidden
, 515), false)
);

WriteLiteral(">");

            
            #line 10 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                                                                                 Write(LocalResources.Services._Service.All);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            <button");

WriteLiteral(" id=\"btNewTicketOperatorsLimitedAccessListed\"");

WriteLiteral(" type=\"button\"");

// Mirror of the "All" button's class rule: this "Selected" button is primary only when access is
// limited, so exactly one of the pair is highlighted on load.
WriteAttribute("class", Tuple.Create(" class=\"", 716), Tuple.Create("\"", 800)
            
            #line 11 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
, Tuple.Create(Tuple.Create("", 724), Tuple.Create("btn", 724), true)
, Tuple.Create(Tuple.Create(" ", 727), Tuple.Create<System.Object, System.Int32>(Model.NewTicketOperatorsLimitedAccess ? "btn-primary" : "btn-default"
            
            #line default
            #line hidden
, 728), false)
);

WriteLiteral(">");

            
            #line 11 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                                                                                                     Write(LocalResources.Services._Service.Selected);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n\r\n        <span");

WriteLiteral(" id=\"lbNewTicketOperatorsLimitedAccessInfo\"");

// The explanatory label is given the hidden class when access is not limited. It shows the
// property's display name from model metadata, and the "Selected" click handler reveals it again.
WriteAttribute("class", Tuple.Create(" class=\"", 929), Tuple.Create("\"", 999)
            
            #line 14 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
, Tuple.Create(Tuple.Create("", 937), Tuple.Create("info", 937), true)
, Tuple.Create(Tuple.Create(" ", 941), Tuple.Create<System.Object, System.Int32>(!Model.NewTicketOperatorsLimitedAccess ? "hidden" : ""
            
            #line default
            #line hidden
, 942), false)
);

WriteLiteral(">");

            
            #line 14 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                                                                       Write(Html.DisplayNameFor(m => m.NewTicketOperatorsLimitedAccess));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </p>\r\n    <div");

WriteLiteral(" id=\"divNewTicketOperatorsLimitedAccess\"");

// The whole tabbed user/group editor is hidden when every operator may submit (flag false), so the
// grids start inside a hidden container until "Selected" is clicked.
WriteAttribute("class", Tuple.Create(" class=\"", 1128), Tuple.Create("\"", 1193)
            
            #line 16 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
, Tuple.Create(Tuple.Create("", 1136), Tuple.Create<System.Object, System.Int32>(!Model.NewTicketOperatorsLimitedAccess ? "hidden" : ""
            
            #line default
            #line hidden
, 1136), false)
);

WriteLiteral(">\r\n\r\n        <!-- Nav tabs -->\r\n        <ul");

WriteLiteral(" id=\"tabs-NewTicketLimitedAccessOperators\"");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(">\r\n            <li");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tabNewTicketLimitedAccessOperators\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

            
            #line 18 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                          // The empty badge span is filled with the grid's
                                                                                                                          // record count by loadComplete in the users script.
                                                                                                                          Write(LocalResources.Services._Service.Users);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessOperatorsCount\"");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tabNewTicketLimitedAccessOperatorGroups\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

            
            #line 19 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                                          Write(LocalResources.Services._Service.OperatorGroups);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessOperatorGroupsCount\"");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></a></li>\r\n        </ul>\r\n\r\n        <!-- Tab panes -->\r\n        <div");

WriteLiteral(" class=\"tab-content margin-top-big\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"tab-pane active\"");

WriteLiteral(" id=\"tabNewTicketLimitedAccessOperators\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"margin-top margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 25 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                   // User picker passed to the shared Select2 helper with an empty field name, no
                   // preset items and only services allowed among the optional entity kinds.
                   // Anonymous users, external users, groups and "everyone" are all switched off.
                   // Only its id ddlOperatorAdd matters to this page, because the add handler
                   // reads that element's value directly instead of posting a form field.
                   Write(RequestorWebMVC.Models.Extensions.UsersAjaxSelect2HtmlHelper.UsersAjaxSelect2(Html,
                                "",
 					            items: null,
					            htmlAttributes: new { id = "ddlOperatorAdd" }, 
						        containerWidth: "300px",
					            placeholder: null,
					            allowAnonymousUser: false,
					            allowExternalUsers: false,	
					            allowGroups: false,
                                allowEveryone: false,
						        allowServices: true
                            )); 
            
            #line default
            #line hidden
WriteLiteral("\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessOperatorsAdd\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

            
            #line 38 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                 Write(GlobalResources.Global.AddItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessOperatorsSelected\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 41 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                        Write(GlobalResources.Global.Selected);

            
            #line default
            #line hidden
WriteLiteral(": <span");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></span>\r\n                        <button");

// Rendered disabled because the selection array starts empty. displayMultipleSelection_Operators
// enables it once at least one row is checked.
WriteLiteral(" id=\"btNewTicketLimitedAccessOperatorsRemove\"");

WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default btn-sm margin-left\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-unlink\"");

WriteLiteral("></i> ");

            
            #line 42 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                              Write(GlobalResources.Global.RemoveItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <table");

// Empty table and pager placeholders. jqGrid builds the users grid into them when the document is
// ready.
WriteLiteral(" id=\"jqGridNewTicketLimitedAccessOperators\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessOperatorsPager\"");

WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n         " +
"   <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tabNewTicketLimitedAccessOperatorGroups\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"margin-top margin-bottom\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 52 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                   // Group picker bound to the name OperatorGroupId, pre-filled with
                   // Model.OperatorGroupsSelect2 and allowed to offer a select-all choice. As with
                   // the user picker, the add handler reads the value by the id
                   // ddlOperatorGroupsAdd.
                   Write(RequestorWebMVC.Models.Extensions.OperatorGroupsAjaxSelect2HtmlHelper.OperatorGroupsAjaxSelect2(Html, "OperatorGroupId", 
						Model.OperatorGroupsSelect2,
						htmlAttributes: new { id = "ddlOperatorGroupsAdd" },
						containerWidth: "300px",
						placeholder: null,
                        allowSelectAll: true));
            
            #line default
            #line hidden
WriteLiteral("\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessOperatorGroupsAdd\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

            
            #line 59 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                 Write(GlobalResources.Global.AddItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" id=\"lbNewTicketLimitedAccessOperatorGroupsSelected\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 62 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                             Write(GlobalResources.Global.Selected);

            
            #line default
            #line hidden
WriteLiteral(": <span");

WriteLiteral(" class=\"badge\"");

WriteLiteral("></span></span>\r\n                        <button");

WriteLiteral(" id=\"btNewTicketLimitedAccessOperatorGroupsRemove\"");

WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default btn-sm margin-left\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-unlink\"");

WriteLiteral("></i> ");

            
            #line 63 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                              Write(GlobalResources.Global.RemoveItem);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                        <table");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessOperatorGroups\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridNewTicketLimitedAccessOperatorGroupsPager\"");

// Closes the markup and starts the general script. The two toggle handlers swap the
// btn-primary/btn-default classes between the buttons, write "False" or "True" into the hidden
// field, and hide or show the editor and its label, the same state the server rendered from the
// model. The tab handler cancels the anchor's default jump, shows the Bootstrap tab, and then
// resizes the grid in the newly shown pane to its container's width. The resize happens after show
// so the container has a measurable width.
WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n            </div" +
">\r\n        </div>\r\n\r\n    </div>\r\n\r\n</div>\r\n\r\n<script>\r\n <!--    general-- >\r\n        $" +
"(document).ready(function () {\r\n            $(\"#btNewTicketOperatorsLimitedA" +
"ccessAll\").click(function () {\r\n                $(\"#btNewTicketOperatorsLim" +
"itedAccessAll\").addClass(\"btn-primary\");\r\n                $(\"#btNewTicketOp" +
"eratorsLimitedAccessAll\").removeClass(\"btn-default\");\r\n                $(\"#b" +
"tNewTicketOperatorsLimitedAccessListed\").addClass(\"btn-default\");\r\n       " +
"         $(\"#btNewTicketOperatorsLimitedAccessListed\").removeClass(\"btn-prima" +
"ry\");\r\n                $(\"#hiddenNewTicketOperatorsLimitedAccess\").val(\"False\")" +
";\r\n                $(\"#divNewTicketOperatorsLimitedAccess\").hide(\'fast\');\r\n  " +
"              $(\"#lbNewTicketOperatorsLimitedAccessInfo\").hide();\r\n          " +
"  });\r\n\r\n            $(\"#btNewTicketOperatorsLimitedAccessListed\").click(fu" +
"nction () {\r\n                $(\"#btNewTicketOperatorsLimitedAccessListed\").ad" +
"dClass(\"btn-primary\");\r\n                $(\"#btNewTicketOperatorsLimitedAcces" +
"sListed\").removeClass(\"btn-default\");\r\n                $(\"#btNewTicketOperat" +
"orsLimitedAccessAll\").addClass(\"btn-default\");\r\n                $(\"#btNewTick" +
"etOperatorsLimitedAccessAll\").removeClass(\"btn-primary\");\r\n                $" +
"(\"#hiddenNewTicketOperatorsLimitedAccess\").val(\"True\");\r\n                $(\"" +
"#divNewTicketOperatorsLimitedAccess\").show(\'fast\');\r\n                $(\"#lbNe" +
"wTicketOperatorsLimitedAccessInfo\").show();\r\n            });\r\n\r\n           " +
" $(\'#tabs-NewTicketLimitedAccessOperators a\').click(function (e) {\r\n         " +
"       e.preventDefault();\r\n                $(this).tab(\'show\');\r\n\r\n        " +
"        if ($(this).attr(\'href\') == \'#tabNewTicketLimitedAccessOperators\') {\r\n" +
"                    $(\"#jqGridNewTicketLimitedAccessOperators\").jqGrid(\"setGri" +
"dWidth\",\r\n                        $(\"#jqGridNewTicketLimitedAccessOperators\")" +
".closest(\'.ui-jqgrid\').parent().width()\r\n                    );\r\n           " +
"     }\r\n                else if ($(this).attr(\'href\') == \'#tabNewTicketLimit" +
"edAccessOperatorGroups\') {\r\n                    $(\"#jqGridNewTicketLimitedAcce" +
"ssOperatorGroups\").jqGrid(\"setGridWidth\",\r\n                        $(\"#jqGridNe" +
"wTicketLimitedAccessOperatorGroups\").closest(\'.ui-jqgrid\').parent().width()\r" +
"\n                    );\r\n                }\r\n            });\r\n\r\n        }); //" +
"end document ready\r\n\r\n</script>\r\n\r\n<!-- Operators -->\r\n<script>\r\n    var se" +
"lectedIds_Operators = [];\r\n\r\n    $(document).ready(function () {\r\n        va" +
"r emptyMsgOperatorsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 149 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                  // Opens the users script. selectedIds_Operators
                                                                                                  // holds the keys of checked rows across pages. The
                                                                                                  // empty-message div starts hidden and carries the
                                                                                                  // localized "no items" text.
                                                                                                  Write(LocalResources.Services._Service.ThereAreNoItems);

            
            #line default
            #line hidden
WriteLiteral(@"</span></div>"");

        $(""#jqGridNewTicketLimitedAccessOperators"").jqGrid({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessOperatorsData?serviceId=");

            
            #line 151 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                           // Model.Id is written into the query string, so the
                                                                                           // grid fetches only the users listed for this
                                                                                           // service. The GET request also carries jqGrid's
                                                                                           // paging, sorting and filter parameters.
                                                                                           Write(Model.Id);

            
            #line default
            #line hidden
// The hidden UserProviderKey column is marked key: true, so jqGrid uses its value as the row id.
// onSelectRow, onSelectAll, setSelection and the remove calls therefore all work with user keys,
// not row positions.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'UserProviderKey', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: ' ', name: 'Avatar', formatter: formatAvatar, width: 55, fixed: true, search: false},
                { label: """);

            
            #line 156 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                      // Column headers for the user name, full name and email columns reuse the
                      // localized labels of the AD user group detail page.
                      Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.UserName);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'UserName\', formatter: formatUserNameOperator, sortable: true, search" +
": true },\r\n                { label: \"");

            
            #line 157 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                      Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Name);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'FullName\', formatter: formatFullName, sortable: true, search: true },\r\n                { label" +
": \"");

            
            #line 158 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                      Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Email);

            
            #line default
            #line hidden
// Page size defaults to 20, with 10/20/50 offered. Multiselect adds the checkbox column.
// onSelectAll receives an array of row ids and feeds each one through selectRowEvent_Operators.
// loadComplete shows the empty message when reccount is 0, puts the count in the tab badge, and
// re-checks any row whose key is still in the array. The false argument to setSelection keeps
// onSelectRow from firing, so re-checking does not change the array. gridComplete stops clicks on
// remove links from bubbling, so the unlink icon does not also toggle the row's checkbox.
// filterToolbar adds a search row for the columns marked search: true.
WriteLiteral(@""", name: 'Email', formatter: formatEmail, sortable: true, search: true },
                {
                    label: Localization_Actions,
                    name: ""actions"",
                    sortable: false,
                    formatter: operatorActionsFormatter,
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
                selectRowEvent_Operators(id, isSelected);
            },
            onSelectAll: function (id, isSelected) {
                for (i = 0; i < id.length; i++) {
                    selectRowEvent_Operators(id[i], isSelected)
                }
            },
            loadComplete: function (data) {
                //initBsTooltip();
                var count = this.p.reccount;
                emptyMsgOperatorsDiv.toggle(count == 0);
                $('#lbNewTicketLimitedAccessOperatorsCount').text(count);

                for (var i = 0; i < selectedIds_Operators.length; i++) {
                    $(this).jqGrid('setSelection', selectedIds_Operators[i], false);
                }
            },
            gridComplete: function () {
                $(""#jqGridNewTicketLimitedAccessOperators .remove-link"").click(function (e) {
                    e.stopPropagation();
                });
            },
            pager: ""#jqGridNewTicketLimitedAccessOperatorsPager"",
        });

        emptyMsgOperatorsDiv.insertAfter($(""#jqGridNewTicketLimitedAccessOperators"").parent());

        $('#jqGridNewTicketLimitedAccessOperators').jqGrid('filterToolbar');


        $('#btNewTicketLimitedAccessOperatorsAdd').click(function () {

            if ($('#ddlOperatorAdd').val() != null) {
                $.post(
                    RQ_URL + '/Admin/Services/NewTicketLimitedAccessOperatorsAdd',
                    {
                        serviceId: ");

            
            #line 217 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
              // Model.Id is written as a bare script literal into the POST body for the add call.
              Write(Model.Id);

            
            #line default
            #line hidden
// Sends only when the picker has a value. On success it reloads the grid and clears the picker.
// Triggering change makes Select2 redraw its empty state. A failed request shows the server's
// response text in an alert. The remove button passes the whole current selection array to
// removeOperators.
WriteLiteral(@",
                        UserId: $('#ddlOperatorAdd').val(),
                    },
                    function (data) {
                    },
                    ""json""
                )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () {
                        $('#jqGridNewTicketLimitedAccessOperators').trigger('reloadGrid');
                        $(""#ddlOperatorAdd"").val('').trigger('change');
                    });
            }
        });

        $('#btNewTicketLimitedAccessOperatorsRemove').click(function () {
            removeOperators(selectedIds_Operators);
        });
    });

    function formatUserNameOperator(cellValue, options, rowObject){
        var html = ""<a href='"" + RQ_URL + ""/Account/User/"" + encodeHtml(rowObject.UserProviderKey) + ""' >"" + encodeHtml(cellValue) + ""</a>"";
        return html;
    }

    function formatFullName(cellValue, options, rowObject){
        return cellValue != null ? encodeHtml(cellValue) : '';
    }

    function encodeHtml(value) {
        return String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
    }

    function formatEmail(cellValue, options, rowObject){
        var html = """";

        if (cellValue != null) {
            html = '<a href=""mailto:' + encodeHtml(cellValue) + '"">' + encodeHtml(cellValue) +  '</a>';

            if (!rowObject.EmailConfirmed) {
                html += ' <i class=""fa fa-exclamation-triangle"" aria-hidden=""true"" title=""");

            
            #line 257 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                 // The title text for the warning icon is the
                                                                                                 // localized unverified-email message, written with
                                                                                                 // Html.Raw, so it goes into the script string
                                                                                                 // without HTML encoding.
                                                                                                 Write(Html.Raw(GlobalResources.Global.UnverifiedEmail));

            
            #line default
            #line hidden
// formatAvatar returns the cell value unchanged, so the avatar column renders whatever the data
// row holds. The action formatter builds an unlink anchor that calls removeOperators with a
// one-element array holding the row's UserProviderKey, so single-row and bulk removal share one
// path.
WriteLiteral(@""" style=""color: gray;""></i>';
            }
        }

        return html;
    }

    function formatAvatar(cellValue, options, rowObject){
        return cellValue;
    }

    function operatorActionsFormatter(cellValue, options, rowObject, action) {
        return '<a href=""javascript:removeOperators([\'' + rowObject.UserProviderKey + '\']);"" class=""jqgrid-bootstrap-table-delete remove-link"" title=""' + Localization_RemoveItem + '""><i class=""fas fa-unlink""></i></a>';
    }

    function removeOperators(operatorsIds) {
        OnAjaxBegin();
        $.ajax({
            url: RQ_URL + '/Admin/Services/NewTicketLimitedAccessUsersRemoveMultiple',
            data: {
                serviceId: ");

            
            #line 275 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
              // Model.Id identifies the service whose limited-access user list is being shortened.
              Write(Model.Id);

            
            #line default
            #line hidden
// userIds is sent as an array, which jQuery's default serialization posts under bracketed keys.
// complete runs after both success and error. It closes the OnAjaxBegin/OnAjaxComplete pair,
// empties the selection and reloads the grid, so even a single-row unlink drops every checked row
// from the selection. selectRowEvent_Operators adds a key only when it is absent and removes it
// only when found. For example, checking a then b gives [a, b], unchecking a leaves [b], and
// checking b again leaves [b]. displayMultipleSelection_Operators disables remove when the array
// is empty and otherwise shows the count badge. clearSelection_Operators replaces the array and
// refreshes that display.
WriteLiteral(@",
                userIds: operatorsIds,
            },
            type: ""POST"",
            error: function (error) { alert(error.responseText); },
            complete: function () {
                OnAjaxComplete();
                clearSelection_Operators();
                $('#jqGridNewTicketLimitedAccessOperators').trigger(""reloadGrid"");
            }
        });
    }

    function selectRowEvent_Operators(id, isSelected) {
        if (isSelected) {
            //item selected, add index to array
            if (selectedIds_Operators.indexOf(id) == -1) {
                selectedIds_Operators.push(id);
            }
        }
        else {
            //item deselected, remove from array
            var index = selectedIds_Operators.indexOf(id)

            if (index != -1) {
                selectedIds_Operators.splice(index, 1);
            }
        }

        displayMultipleSelection_Operators();
    }

    function displayMultipleSelection_Operators() {
        $('#btNewTicketLimitedAccessOperatorsRemove').prop('disabled', selectedIds_Operators.length == 0);
        $('#lbNewTicketLimitedAccessOperatorsSelected').toggle(selectedIds_Operators.length > 0);
        $('#lbNewTicketLimitedAccessOperatorsSelected .badge').text(selectedIds_Operators.length);
    }

    function clearSelection_Operators() {
        selectedIds_Operators = [];
        displayMultipleSelection_Operators();
    }
</script>
<!-- END Operators -->
<!");

// Opens the operator groups script, which has the same structure as the users script but its own
// selection array, grid ids and endpoints. The two grids never share selection state.
WriteLiteral("-- OperatorGroups -->\r\n<script>\r\n    var selectedIds_OperatorGroups = [" +
"];\r\n\r\n    $(document).ready(function () {\r\n        var emptyMsgOperatorGroups" +
"Div = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 338 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                           Write(LocalResources.Services._Service.ThereAreNoItems);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n        var hasActiveDirectory = (");

            
            #line 339 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                            // The model's bool is lower-cased to the script literal true or false,
                            // so hasActiveDirectory ends up as a real boolean that later hides the
                            // Type column when the value is false.
                            Write(Model.hasActiveDirectory.ToString().ToLower());

            
            #line default
            #line hidden
// Builds the value string for jqGrid's select filter as value:label pairs separated by semicolons.
// The leading empty value labeled All means no filter, while AD and RQ filter on those type codes.
// The labels are written with Html.Raw so the icon markup stays intact.
WriteLiteral(" == true);\r\n        var selectTypes = \':");

            
            #line 340 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                       Write(Html.Raw(GlobalResources.Global.All));

            
            #line default
            #line hidden
WriteLiteral(";AD:<i class=\"fab fa-windows\" aria-hidden=\"true\"></i> ");

            
            #line 340 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                Write(Html.Raw(LocalResources.InternalGroups.Index.TypeAD));

            
            #line default
            #line hidden
WriteLiteral(";RQ:");

            
            #line 340 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                                               Write(Html.Raw(LocalResources.InternalGroups.Index.TypeRequestor));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n\r\n        $(\"#jqGridNewTicketLimitedAccessOperatorGroups\").jqGrid({\r\n       " +
"     url: RQ_URL + \'/Admin/Services/NewTicketLimitedAccessOperatorGroupsData?s" +
"erviceId=");

            
            #line 342 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                         // Model.Id limits the group grid's GET to the groups
                                                                                         // attached to this service.
                                                                                         Write(Model.Id);

            
            #line default
            #line hidden
// Here the hidden Id column is the row key, so the selection array and the remove calls hold group
// ids.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: '");

            
            #line 346 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                     Write(LocalResources.OperatorGroups.Index.Name);

            
            #line default
            #line hidden
// The Name cell is drawn by editFormatter, which adds a type icon and an edit link.
WriteLiteral("\', name: \'Name\', width: 170, formatter: editFormatter, search: true },\r\n       " +
"         { label: \'<center>");

            
            #line 347 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                              Write(LocalResources.InternalGroups.Index.Type);

            
            #line default
            #line hidden
// The Type column filters with an exact-match select built from selectTypes and is hidden entirely
// when Active Directory is off.
WriteLiteral("</center>\', name: \'Type\', index: \'Type\', width: 100, formatter: formatType, searc" +
"h: true, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: selectTypes }" +
", align: \"center\", hidden: !hasActiveDirectory },\r\n                { label: " +
"\'<center>");

            
            #line 348 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                        Write(LocalResources.OperatorGroups.Index.Users);

            
            #line default
            #line hidden
// The remaining options copy the users grid: the same paging choices, the multiselect wiring into
// selectRowEvent_OperatorGroups, the loadComplete handling of empty message, badge count and
// silent re-checking, the stopped propagation on remove links, and the filter toolbar.
WriteLiteral("</center>\', name: \'UsersCount\', width: 70, search: false, sortable: false, align" +
": \"center\" },\r\n                {\r\n                    label: Localization_Acti" +
"ons,\r\n                    name: \"actions\",\r\n                    sortable: fal" +
"se,\r\n                    formatter: OperatorGroupsActionsFormatter,\r\n          " +
"          search: false,\r\n                    fixed: true,\r\n                " +
"    title: false,\r\n                    width: 70,\r\n                    align:" +
" \'center\',\r\n                }\r\n            ],\r\n            shrinkToFit: true,\r" +
"\n            sortname: \'UserName\',\r\n            viewrecords: true,\r\n       " +
"     multiselect: true,\r\n            width: 1200,\r\n            height: \'auto" +
"\',\r\n            rowNum: 20,\r\n            scrollOffset: 0,\r\n            rowList" +
": [10, 20, 50],\r\n            onSelectRow: function (id, isSelected) {\r\n         " +
"       selectRowEvent_OperatorGroups(id, isSelected);\r\n            },\r\n        " +
"    onSelectAll: function (id, isSelected) {\r\n                for (i = 0; i < i" +
"d.length; i++) {\r\n                    selectRowEvent_OperatorGroups(id[i], isS" +
"elected)\r\n                }\r\n            },\r\n            loadComplete: functio" +
"n (data) {\r\n                //initBsTooltip();\r\n                var count = thi" +
"s.p.reccount;\r\n                emptyMsgOperatorGroupsDiv.toggle(count == 0);\r\n  " +
"              $(\'#lbNewTicketLimitedAccessOperatorGroupsCount\').text(count);\r\n" +
"\r\n                for (var i = 0; i < selectedIds_OperatorGroups.length; i++) {" +
"\r\n                    $(this).jqGrid(\'setSelection\', selectedIds_OperatorGrou" +
"ps[i], false);\r\n                }\r\n            },\r\n            gridComplete: fu" +
"nction () {\r\n                $(\"#jqGridNewTicketLimitedAccessOperatorGroups .r" +
"emove-link\").click(function (e) {\r\n                    e.stopPropagation();\r\n " +
"               });\r\n            },\r\n            pager: \"#jqGridNewTicketLimite" +
"dAccessOperatorGroupsPager\",\r\n        });\r\n\r\n        emptyMsgOperatorGroupsDi" +
"v.insertAfter($(\"#jqGridNewTicketLimitedAccessOperatorGroups\").parent());\r\n\r\n " +
"       $(\'#jqGridNewTicketLimitedAccessOperatorGroups\').jqGrid(\'filterToolbar\'" +
");\r\n\r\n\r\n        $(\'#btNewTicketLimitedAccessOperatorGroupsAdd\').click(functio" +
"n () {\r\n\r\n            if ($(\'#ddlOperatorGroupsAdd\').val() != null) {\r\n      " +
"          $.post(\r\n                    RQ_URL + \'/Admin/Services/NewTicketLimi" +
"tedAccessOperatorGroupsAdd\',\r\n                    {\r\n                        " +
"serviceId: ");

            
            #line 414 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
              // Model.Id again identifies the service for the add POST.
              Write(Model.Id);

            
            #line default
            #line hidden
// Posts the picked group value as OperatorGroup and, once the POST succeeds, reloads the grid and
// clears the picker, with the same empty-value guard and alert on failure as the user add. The
// action formatter writes rowObject.Id into the call as a bare literal inside the array, unlike
// the quoted user key, so it relies on the id reading as a JavaScript literal. editFormatter picks
// a Windows icon for AD and a users icon for RQ, colors it from rowObject.Color, and links the
// encoded name to the group's edit page.
WriteLiteral(@",
                        OperatorGroup: $('#ddlOperatorGroupsAdd').val(),
                    },
                    function (data) {
                    },
                    ""json""
                )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () {
                        $('#jqGridNewTicketLimitedAccessOperatorGroups').trigger('reloadGrid');
                        $(""#ddlOperatorGroupsAdd"").val('').trigger('change');
                    });
            }
        });

        $('#btNewTicketLimitedAccessOperatorGroupsRemove').click(function () {
            removeOperatorGroups(selectedIds_OperatorGroups);
        });
    });

    function OperatorGroupsActionsFormatter(cellValue, options, rowObject, action) {
        return '<a href=""javascript:removeOperatorGroups([' + rowObject.Id + ']);"" class=""jqgrid-bootstrap-table-delete remove-link"" title=""' + Localization_RemoveItem + '""><i class=""fas fa-unlink""></i></a>';
    }

    function editFormatter(cellValue, options, rowObject) {
        var nameLinkHtml = '';
        if (rowObject.Type == 'AD') nameLinkHtml = ""<i class='fab fa-windows fa-fw' "";
        else if (rowObject.Type == 'RQ') nameLinkHtml = ""<i class='fas fa-users fa-fw' "";
        nameLinkHtml += ""style='color: "" + encodeHtml(rowObject.Color) + ""'></i> <a href='"" + RQ_URL + ""/OperatorGroups/Edit/"" + encodeHtml(rowObject.Id) + ""' >""+encodeHtml(cellValue)+""</a>"";
        return nameLinkHtml;
    }

    function formatType(cellValue, options, rowObject) {
        var html = '';
        if (cellValue == 'AD') html = '<i class=""fab fa-windows"" aria-hidden=""true""></i> <a href=""' + RQ_URL + '/Admin/AdUserGroups/AdUserGroupDetail/' + encodeHtml(rowObject.AdUserGroupId) + '""> ");

            
            #line 456 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                                                                                                               // For AD groups, the Type cell links to the AD user
                                                                                                                               // group detail page using the encoded AdUserGroupId,
                                                                                                                               // followed by the raw localized AD label.
                                                                                                                               Write(Html.Raw(LocalResources.InternalGroups.Index.TypeAD));

            
            #line default
            #line hidden
// RQ groups show only the localized type text. Any other code leaves the cell empty.
WriteLiteral("\';\r\n        else if (cellValue == \'RQ\') html = \'");

            
            #line 457 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
                                         Write(Html.Raw(LocalResources.InternalGroups.Index.TypeRequestor));

            
            #line default
            #line hidden
// Bulk group removal, bracketed by OnAjaxBegin and OnAjaxComplete like the users version.
WriteLiteral("\';\r\n        return html;\r\n    }\r\n\r\n    function removeOperatorGroups(Operat" +
"orGroupsIds) {\r\n        OnAjaxBegin();\r\n        $.ajax({\r\n            url: R" +
"Q_URL + \'/Admin/Services/NewTicketLimitedAccessOperatorGroupsRemoveMultiple\'," +
"\r\n            data: {\r\n                serviceId: ");

            
            #line 464 "..\..\Areas\Admin\Views\Services\_Service_SubmittingByOperators.cshtml"
              // Model.Id is the service whose group list is being shortened.
              Write(Model.Id);

            
            #line default
            #line hidden
// Sends the ids as operatorGroupsIds. complete then clears the group selection and reloads the
// grid whether the POST succeeded or not. The selection helpers below keep
// selectedIds_OperatorGroups free of duplicates, toggle the remove button and count badge, and
// reset the array the same way as their user counterparts.
WriteLiteral(",\r\n                operatorGroupsIds: OperatorGroupsIds,\r\n            }" +
",\r\n            type: \"POST\",\r\n            error: function (error) { alert(e" +
"rror.responseText); },\r\n            complete: function () {\r\n                On" +
"AjaxComplete();\r\n                clearSelection_OperatorGroups();\r\n            " +
"    $(\'#jqGridNewTicketLimitedAccessOperatorGroups\').trigger(\"reloadGrid\");\r\n  " +
"          }\r\n        });\r\n    }\r\n\r\n    function selectRowEvent_OperatorGrou" +
"ps(id, isSelected) {\r\n        if (isSelected) {\r\n            //item selected" +
", add index to array\r\n            if (selectedIds_OperatorGroups.indexOf(id) ==" +
" -1) {\r\n                selectedIds_OperatorGroups.push(id);\r\n            }\r" +
"\n        }\r\n        else {\r\n            //item deselected, remove from array\r" +
"\n            var index = selectedIds_OperatorGroups.indexOf(id)\r\n\r\n          " +
"  if (index != -1) {\r\n                selectedIds_OperatorGroups.splice(inde" +
"x, 1);\r\n            }\r\n        }\r\n\r\n        displayMultipleSelection_Operat" +
"orGroups();\r\n    }\r\n\r\n    function displayMultipleSelection_OperatorGroups(" +
") {\r\n        $(\'#btNewTicketLimitedAccessOperatorGroupsRemove\').prop(\'disabled" +
"\', selectedIds_OperatorGroups.length == 0);\r\n        $(\'#lbNewTicketLimitedA" +
"ccessOperatorGroupsSelected\').toggle(selectedIds_OperatorGroups.length > 0);\r\n" +
"        $(\'#lbNewTicketLimitedAccessOperatorGroupsSelected .badge\').text(select" +
"edIds_OperatorGroups.length);\r\n    }\r\n\r\n    function clearSelection_Operator" +
"Groups() {\r\n        selectedIds_OperatorGroups = [];\r\n        displayMultipl" +
"eSelection_OperatorGroups();\r\n    }\r\n</script>\r\n<!-- END OperatorGroups -->");

        }
    }
}
#pragma warning restore 1591
