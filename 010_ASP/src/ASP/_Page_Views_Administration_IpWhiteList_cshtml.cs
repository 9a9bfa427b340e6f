/*
 * Renders the IP whitelist administration page with two link blocks, one for web users and one for
 * the API. Execute sets the title from the Index resource, then writes each block as an h2 link to
 * an Index action in the Admin area, followed by a description from the resource class that
 * matches that block's controller.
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
    /// The model type is dynamic, but no model member is read, so output depends only on resources
    /// and routing.
    /// </summary>
    public class _Page_Views_Administration_IpWhiteList_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        
#line hidden
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {
            
            #line 3 "..\..\Views\Administration\IpWhiteList.cshtml"
  
    // Index here is a resource type found through the using directives, distinct from the fully
    // qualified Index classes used for the descriptions below.
    ViewBag.Title = Index.IpWhiteList;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"flex-container\"");

WriteLiteral(">\r\n    <section");

WriteLiteral(" id=\"administration-security-whitelist\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 9 "..\..\Views\Administration\IpWhiteList.cshtml"
           // The controller and Area are both passed as route values, so the link reaches
           // IpWhiteListWeb in the Admin area from any area.
           Write(Html.ActionLink(Index.IpWhiteListUsers, "Index", new { controller = "IpWhiteListWeb", Area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 10 "..\..\Views\Administration\IpWhiteList.cshtml"
          // The name is written out in full because the short name Index already resolves to
          // another type in this file.
          Write(LocalResources.Administration.IpWhiteListWeb.Index.PageDescription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n\r\n    <section");

WriteLiteral(" id=\"administration-security-whitelist\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 14 "..\..\Views\Administration\IpWhiteList.cshtml"
           // The second block has the same shape as the first, pointing at the IpWhiteListApi
           // controller in the Admin area.
           Write(Html.ActionLink(Index.IpWhiteListApi, "Index", new { controller = "IpWhiteListApi", Area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n            <p>");

            
            #line 15 "..\..\Views\Administration\IpWhiteList.cshtml"
          Write(LocalResources.Administration.IpWhiteListApi.Index.PageDescription);

            
            #line default
            #line hidden
// Closes the second section and the flex container opened before the first block.
WriteLiteral("</p>\r\n        </div>\r\n    </section>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
