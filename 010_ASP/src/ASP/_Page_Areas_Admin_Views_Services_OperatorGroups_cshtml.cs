/*
 * Renders the admin page on operator groups' access to services. Execute writes, in order, a
 * heading with a localized title, the "_OperatorGroupsServices" partial view and a final line
 * break. The page is typed to OperatorGroupsServicesModel, and the partial gets that same model
 * because no other model is passed to it.
 */
namespace ASP {
    using RequestorWebMVC;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    
    ///<summary>
    ///_Page_Areas_Admin_Views_Services_OperatorGroups_cshtml
    ///</summary>
    public class _Page_Areas_Admin_Views_Services_OperatorGroups_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.OperatorGroupsServicesModel> {
        
        public _Page_Areas_Admin_Views_Services_OperatorGroups_cshtml() {
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the running application object is not a
        /// global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line hidden
        public override void Execute() {
            
            #line 4 "..\..\Areas\Admin\Views\Services\OperatorGroups.cshtml"
            
            #line default
            #line hidden
WriteLiteral("<h1>");

            
            #line 5 "..\..\Areas\Admin\Views\Services\OperatorGroups.cshtml"
            // Write HTML-encodes the resource text, unlike WriteLiteral, which emits its markup
            // unchanged.
            Write(LocalResources.Services.OperatorGroups.OperatorGroupsAccessToServices);

            
            #line default
            #line hidden
WriteLiteral("</h1>\r\n\r\n");

            
            #line 7 "..\..\Areas\Admin\Views\Services\OperatorGroups.cshtml"
// RenderPartial writes straight to the page output at this point, so the partial's markup lands
// between the heading and the final line break.
Html.RenderPartial("_OperatorGroupsServices");

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
