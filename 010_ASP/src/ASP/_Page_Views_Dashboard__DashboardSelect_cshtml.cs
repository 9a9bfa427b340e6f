#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    
    #line 1 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\_ViewImports.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\_ViewImports.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Http;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\_ViewImports.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\_ViewImports.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\_ViewImports.cshtml"
    using MvcCheckBoxList.Model;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\_ViewImports.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Dashboard\_DashboardSelect.cshtml"
    using RequestorWebMVC.Models.Extensions;

    
    #line default
    #line hidden
    
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebFramework.Precompilation", "1.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_DashboardSelect.cshtml")]
    public class _Page_Views_Dashboard__DashboardSelect_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Models.Extensions.ExtendedSelectListItem>>
    {
        public _Page_Views_Dashboard__DashboardSelect_cshtml()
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
            
            #line 4 "..\..\Views\Dashboard\_DashboardSelect.cshtml"
Write(Html.ExtendedDropDownList("Dashboards", Model, new Dictionary<string, object>() { { "class", "dashboardSelect2" } }));

            
            #line default
            #line hidden
WriteLiteral(@"

<script>
    $(document).ready(function () {
        initDashboardSelect2();
    });
</script>");

        }
    }
}
#pragma warning restore 1591
