#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.WebPages;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 1 "..\..\Views\_ViewStart.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tasks/_Tasks.cshtml")]
    public partial class _Page_Views_Tasks__Tasks_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TasksModel>
    {
        public _Page_Views_Tasks__Tasks_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("<div>\r\n");

            
            #line 4 "..\..\Views\Tasks\_Tasks.cshtml"
Html.RenderPartial("_TasksUncompleted", Model);

            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\Tasks\_Tasks.cshtml"
Html.RenderPartial("_TasksCompleted", Model);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>");

        }
    }
}
#pragma warning restore 1591
