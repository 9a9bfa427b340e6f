/*
 * Renders the portal-items admin table for a PortalItemsModel. The first header row holds
 * localized column titles, and the second holds filter controls: a name search box plus
 * ticket-type, service and category dropdowns. Each filter calls the client-side function
 * refreshItems() when it changes, and each has a fixed id beginning js-PortalItemFilter so client
 * script can read its value. The table body comes from the _ItemsRows partial, which is given the
 * same model.
 */
namespace ASP {
    using RequestorWebMVC;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.Helpers;
    using System.Runtime.CompilerServices;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Trirand.Web.Mvc;
    using System.Web.UI;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Models;
    
    
    ///<summary>
    ///_Page_Areas_Admin_Views_Portals__Items_cshtml
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Portals/_Items.cshtml")]
    public class _Page_Areas_Admin_Views_Portals__Items_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.PortalItemsModel> {
        public _Page_Areas_Admin_Views_Portals__Items_cshtml() {
        }
        /// <summary>
        /// Casts Context.ApplicationInstance to global_asax, so reading it throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        #line hidden
        /// <summary>
        /// Markup is emitted strictly in call order, so each WriteLiteral or Write call places its
        /// text exactly where it stands in the HTML; moving a call moves that fragment of the
        /// table.
        /// </summary>
        public override void Execute() {
            WriteLiteral("<table");

WriteLiteral(" class=\"table table-bordered table-background-header margin-top\"");

WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th");

// The first column is fixed at 51px and left empty in both header rows, so the two rows keep the
// same five-column layout.
WriteLiteral(" style=\"width: 51px;\"");

WriteLiteral("></th>\r\n            <th>\r\n");

WriteLiteral("                ");

            
            #line 6 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           // Write HTML-encodes the resource string, unlike WriteLiteral, which emits its text as
           // is.
           Write(GlobalResources.Global.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </th>\r\n            <th>\r\n");

WriteLiteral("                ");

            
            #line 9 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           Write(LocalResources.Administration.Portals._Items.Ticket);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </th>\r\n            <th>\r\n");

WriteLiteral("                ");

            
            #line 12 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           Write(LocalResources.Administration.Portals._Items.Service);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </th>\r\n            <th>\r\n");

WriteLiteral("                ");

            
            #line 15 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           Write(LocalResources.Administration.Portals._Items.Category);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </th>\r\n            <th>\r\n");

WriteLiteral("                ");

            
            #line 18 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </th>\r\n        </tr>\r\n        <tr>\r\n            <th></th>\r\n     " +
"       <th><input");

// The search input carries no name attribute, so it is not posted with a form; its value is
// reached through its id.
WriteLiteral(" type=\"search\"");

WriteLiteral(" id=\"js-PortalItemFilterName\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" onchange=\"refreshItems()\"");

WriteLiteral(" on /></th>\r\n            <th>");

            
            #line 26 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           // The optionLabel argument adds a first option with an empty value and the "All" text.
           // The anonymous object's data_placeholder becomes the data-placeholder attribute,
           // because MVC turns underscores into hyphens, and the explicit id replaces the default
           // id "TicketTypes".
           Write(Html.DropDownList("TicketTypes", Model.TicketTypes, GlobalResources.Global.All, new {@class="select2AllowClear100", data_placeholder=GlobalResources.Global.All,onchange="refreshItems()",id="js-PortalItemFilterTicketType"}));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 27 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           // Service options come from Model.ServicesModel through the project's tree dropdown
           // helper, with the same class, placeholder, onchange and id pattern as its neighbours,
           // but no optionLabel argument.
           Write(Html.DropDownServiceTree("Services", Model.ServicesModel, new {@class="searchableAllowClear100", data_placeholder=GlobalResources.Global.All,onchange="refreshItems()",id="js-PortalItemFilterService"}, null, true));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 28 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           // Same pattern as the ticket-type filter, with an empty-valued "All" first option, but
           // it uses the searchableAllowClear100 class and reads its options from
           // Model.CategoriesModel.
           Write(Html.DropDownList("Categories", Model.CategoriesModel, GlobalResources.Global.All, new {@class="searchableAllowClear100", data_placeholder=GlobalResources.Global.All,onchange="refreshItems()",id="js-PortalItemFilterCategory"}));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th></th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            
            #line 33 "..\..\Areas\Admin\Views\Portals\_Items.cshtml"
           // RenderPartial writes straight into the output at this point, between the tbody tags,
           // so it needs no Write call; the rows view receives this same PortalItemsModel.
           Html.RenderPartial("_ItemsRows", Model);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </tbody>\r\n</table>");

        }
    }
}
#pragma warning restore 1591
