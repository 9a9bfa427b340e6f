namespace ASP
{
    using System;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.CSharp.RuntimeBinder;
    
    
    #line 4 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
    using RequestorWebMVC
    
    #line default
    #line hidden
    ;
    
    
    #line 5 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
    using RequestorWebMVC.App_Start
    
    #line default
    #line hidden
    ;
    
    
    #line 6 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
    
    #line default
    #line hidden
    
    
    #line 7 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
    using RequestorWebMVC.Models
    
    #line default
    #line hidden
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/SupportCentre/SelfRegistration.cshtml")]
    public class _Page_Views_SupportCentre_SelfRegistration_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.BaseSupportCentreModel>
    {
        public _Page_Views_SupportCentre_SelfRegistration_cshtml()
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
            
            #line 11 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
  
    ViewBag.Title = LocalResources.SupportCentre.SelfRegistration.Title;
    Layout = "~/Views/Shared/_LayoutSupportCentre.cshtml";
    var v = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
            WriteLiteral("\r\n\r\n");
DefineSection("head", () => {
                WriteLiteral("\r\n");
            });
            WriteLiteral("\r\n\r\n");
            
            #line 22 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
Write(Html.Raw(Model.Header));

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            
            #line 23 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
Html.RenderPartial("_SystemMessages");

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            
            #line 24 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
Write(Html.Raw(Model.Body));

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            
            #line 25 "..\..\Pages\SupportCentre\SelfRegistration.cshtml"
Write(Html.Raw(Model.Footer));

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
        }
    }
}
#pragma warning restore 1591
