#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor;
    using Requestor.Application;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Requestor.IoC;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Account\Views\Account\UserServices.cshtml"
    using RequestorLicense;
    
    #line default
    #line hidden
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Owin;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/_UserServices.cshtml")]
    public class _Page_Views_Account__UserServices_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Views_Account__UserServices_cshtml()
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
WriteLiteral("Services\r\n");

        }
    }
}
#pragma warning restore 1591
