#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 1 "..\..\Views\Tasks\_TaskAssignedTo.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Trirand.Web.Mvc;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tasks/_TaskAssignedTo.cshtml")]
    public class _Page_Views_Tasks__TaskAssignedTo_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<System.Web.Mvc.SelectListItem>>
    {
        public _Page_Views_Tasks__TaskAssignedTo_cshtml()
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
WriteLiteral("<select");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" id=\"AssignedTo\"");

WriteLiteral(">\r\n");

            
            #line 4 "..\..\Views\Tasks\_TaskAssignedTo.cshtml"
     foreach (SelectListItem item in Model)
    {

            
            #line default
            #line hidden
WriteLiteral("        <option");

WriteAttribute("value", Tuple.Create(" value=\"", 131), Tuple.Create("\"", 150)
            
            #line 5 "..\..\Views\Tasks\_TaskAssignedTo.cshtml"
, Tuple.Create(Tuple.Create("", 139), Tuple.Create<System.Object, System.Int32>(item.Value
            
            #line default
            #line hidden
, 139), false)
);

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 6 "..\..\Views\Tasks\_TaskAssignedTo.cshtml"
       Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </option>\r\n");

            
            #line 8 "..\..\Views\Tasks\_TaskAssignedTo.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</select>");

        }
    }
}
#pragma warning restore 1591
