namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Trirand.Web.Mvc;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Requestor.Application.Core;
    using RequestorWebMVC;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;

    #line 1 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using GlobalResources;

    #line default
    #line hidden

    #line 2 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden

    #line 3 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using MvcSiteMapProvider.Web.Html;

    #line default
    #line hidden

    #line 4 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using MvcSiteMapProvider.Web.Html.Models;

    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden
    
    #line 50 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden
    
    #line 51 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using Requestor.Domain.Enumerations;

    #line default
    #line hidden
    
    #line 52 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using Requestor.Domain.Model;

    #line default
    #line hidden
    
    #line 53 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using Requestor.Application.Core;

    #line default
    #line hidden
    
    #line 54 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden
    
    #line 100 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using Requestor.Application.Interfaces;

    #line default
    #line hidden

    #line 106 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden

    #line 108 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"

    #line default
    #line hidden

    #line 109 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using System.Net.Http;

    #line default
    #line hidden

    #line 110 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
    using System.Net.Http.Headers;

    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.1.9.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/UsersSkills/_UsersSkill.cshtml")]
    public class _Page_Areas_Admin_Views_UsersSkills__UsersSkill_cshtml : System.Web.Mvc.WebViewPage<System.Web.Mvc.SelectListItem>
    {
        public _Page_Areas_Admin_Views_UsersSkills__UsersSkill_cshtml()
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

WriteLiteral(" class=\"submitter-box-field\"");

WriteLiteral(" data-id=\"");

            
            #line 8 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
                Write(Model.Value);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-arrows left handle\"");

WriteLiteral("></i>\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-lightbulb-o left handle\"");

WriteLiteral("></i>\r\n    <span>\r\n");

WriteLiteral("        ");

            
            #line 11 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkill.cshtml"
   Write(Model.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </span>\r\n    <i");

WriteLiteral(" class=\"fa fa-trash\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
