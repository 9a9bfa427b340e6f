#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System.Collections.Generic;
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
    
    #line 2 "..\..\Account\Views\Account\_SelfRegistrationPreview.cshtml"
    using RequestorLicense;
    
    #line default
    #line hidden
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Owin;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/_SelfRegistrationPreview.cshtml")]
    public class _Page_Views_Account__SelfRegistrationPreview_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Models.UserFieldModel>>
    {
        public _Page_Views_Account__SelfRegistrationPreview_cshtml()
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
            
            #line default
            #line hidden
WriteLiteral("<form");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 5 "..\..\Account\Views\Account\_SelfRegistrationPreview.cshtml"
Write(Html.DisplayFor(m=>m));

            
            #line default
            #line hidden
WriteLiteral("\r\n</form>\r\n");

        }
    }
}
#pragma warning restore 1591
