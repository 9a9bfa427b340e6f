namespace ASP
{
    #line 2 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    
    #line default
    #line hidden
    using System.Collections.Generic;
    
    #line 3 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 4 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    
    #line 10 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 5 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 9 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 6 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 1 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    #line 7 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 8 "..\..\..\..\RequestorWebMVC\Views\Call\_UserRelation.cshtml"
    
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Call/_UserRelation.cshtml")]
    public partial class _Page_Views_Call__UserRelation_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.IEnumerable<Requestor.Domain.Model.Entities.CallUserBoxField>>
    {
        public _Page_Views_Call__UserRelation_cshtml()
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
WriteLiteral("<div");

WriteLiteral(" class=\"panel-body\"");

WriteLiteral(">\r\n    <!-- ko if: !selectedUser() && potentialUsers && potentialUsers.length > 0" +
" -->\r\n    <div>\r\n        <div>Nalezené účty k provázání:</div>\r\n        <" +
"table>\r\n            <tbody");

WriteLiteral(" data-bind=\"foreach: potentialUsers\"");

WriteLiteral(@">
                <tr class=""margin-bottom"">
                    <td>
                        <div class=""submitter-box"">
                            <div class=""left"">
                                <div style=""position: relative; flex-shrink: 0;"">
");

                                     Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new RequestorWebMVC.Models.UserAvatarModel { UseServerData = false, Class = "timeline-badge badge-small" });

WriteLiteral(@"
                                </div>
                            </div>
                            <div class=""user-data-fields"">
");

                                Html.RenderPartial("_UserBoxFields", Model);

WriteLiteral(@"
                            </div>
                        </div>
                    </td>
                    <td>
                        <div class=""margin-left-big"">
                            <button type=""button"" class=""btn btn-default btn-xs"" data-bind=""click: function(user) { $parent.setUserOfCallItem(user.UserProviderKey); }"">Vybrat</button>
                        </div>
                    </td>
                </tr>
            </tbody>
        </table>
    </div>
    <!-- /ko -->
    <!-- ko with: selectedUser -->
    <div");

WriteLiteral(" class=\"submitter-box\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" style=\"position: relative; flex-shrink: 0;\"");

WriteLiteral(">\r\n");

                 Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new RequestorWebMVC.Models.UserAvatarModel { UseServerData = false, Class = "timeline-badge badge-small" });

WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"user-data-fields\"");

WriteLiteral(">\r\n");

            Html.RenderPartial("_UserBoxFields", Model);

WriteLiteral("\r\n        </div>\r\n    </div>\r\n    <!-- /ko -->\r\n    <div");

WriteLiteral(" class=\"margin-top\"");

WriteLiteral(@">
        <button type=""button"" class=""btn btn-default btn-xs"" onclick=""$('#dialog-callUserRelation').dialog('open');"">
            <i class=""fa fa-user-plus"" aria-hidden=""true""></i>
            <span");

WriteLiteral(" data-bind=\"text: selectedUser() ? \'Změnit uživatele\' : \'Vybrat uživatele\'\"");

WriteLiteral(@"></span>
        </button>
        <!-- ko if: selectedUser -->
        <button type=""button"" class=""btn btn-default btn-xs"" data-bind=""click: function(ci) { ci.setUserOfCallItem(null); } "">
            <i class=""fa fa-unlink"" aria-hidden=""true""></i>
            Zrušit vazbu
        </button>
        <!-- /ko -->
    </div>
    <!-- ko with: selectedUser -->
    <!-- ko if: TicketsOfUser && TicketsOfUser.length > 0 -->
    <hr />
    <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(" data-bind=\"template: { name: \'phoneUserTicketTemplate\', foreach: TicketsOfUser " +
"}\"");

WriteLiteral(">\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"margin-top\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" data-bind=\"click: function() {showUserGrid(UserProviderKey, FullName);}\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-user\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            Zobrazit všechny požadavky uživatele\r\n            <span");

WriteLiteral(" data-bind=\"text: \'(\' + TicketsOfUserCount + \')\'\"");

WriteLiteral(">");

WriteLiteral(@"</span>
        </a>
    </div>
    <!-- /ko -->
    <!-- ko if: TicketsOfCustomer && TicketsOfCustomer.length > 0 -->
    <hr />
    <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(" data-bind=\"template: { name: \'phoneUserTicketTemplate\', foreach: TicketsOfCustomer" +
" }\"");

WriteLiteral(">\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"margin-top\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" data-bind=\"click: function() {showCustomerGrid(CustomerId, CustomerName);}\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-building\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            Zobrazit všechny požadavky společnosti\r\n            <span");

WriteLiteral(" data-bind=\"text: \'(\' + TicketsOfCustomerCount + \')\'\"");

WriteLiteral(">");

WriteLiteral("</span>\r\n        </a>\r\n    </div>\r\n    <!-- /ko -->\r\n    <!-- /ko -->\r\n" +
"</div>\r\n");
        }
    }
}
#pragma warning restore 1591
