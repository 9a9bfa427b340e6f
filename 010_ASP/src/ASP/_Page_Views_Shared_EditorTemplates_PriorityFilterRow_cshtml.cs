#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 1 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Data.Entity;
    using System.Linq.Expressions;
    
    #line 2 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;

    #line 3 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;

    
    #line 5 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 4 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden

    
    #line 6 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 2 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    using MvcCheckBoxList.Model;
    
    #line default
    #line hidden
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/EditorTemplates/PriorityFilterRow.cshtml")]
    public class _Page_Views_Shared_EditorTemplates_PriorityFilterRow_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.PriorityFilterRow>
    {
        public _Page_Views_Shared_EditorTemplates_PriorityFilterRow_cshtml()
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

            WriteLiteral("<tr");

WriteAttribute("class", Tuple.Create(" class=\"", 54), Tuple.Create("\"", 80)
            
            #line 7 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
, Tuple.Create(Tuple.Create("", 62), Tuple.Create<System.Object, System.Int32>(Model.RowType
            
            #line default
            #line hidden
, 62), false)
, Tuple.Create(Tuple.Create("", 76), Tuple.Create("-row", 76), true)
);

            WriteLiteral(">\r\n    <td>\r\n");

            WriteLiteral("        ");

            
            #line 14 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
       Write(Html.DropDownListFor(
                x => x.FilterColumn,
                Model.GetFilterFields(),
                new { onchange = string.Format("RuleFieldChanged({0},'{1}')", Model.index, Model.RowType) }));

            
            #line default
            #line hidden
            
            #line 18 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("\r\n    </td>\r\n    <td>\r\n");

            WriteLiteral("        ");

            
            #line 22 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
       Write(Html.DropDownListFor(
                x => x.FilterOperator,
                Model.GetFilterOperations()));

            
            #line default
            #line hidden
            
            #line 25 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("\r\n");

            
            #line 26 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
              var field = (SlaGoalConditionFieldEnum)Model.FilterColumn; 
            
            #line default
            #line hidden
            
            #line 27 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
       Write(Html.DropDownListFor(
                x => x.FilterStringValue,
                Model.GetFilterFieldEnumValues()));

            
            #line default
            #line hidden
            
            #line 30 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("    </td>\r\n    <td>\r\n        <img");

            WriteLiteral(" class=\"hand\"");

WriteAttribute("src", Tuple.Create(" src='", 729), Tuple.Create("'", 779)
, Tuple.Create(Tuple.Create("", 735), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/img/icon-cross.png")
, 735), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 780), Tuple.Create("\"", 816)
            
            #line 33 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
     , Tuple.Create(Tuple.Create("", 786), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            
            #line default
            #line hidden
, 786), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 817), Tuple.Create("\"", 855)
            
            #line 33 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
                             , Tuple.Create(Tuple.Create("", 825), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            
            #line default
            #line hidden
, 825), false)
);

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 856), Tuple.Create("\"", 943)
, Tuple.Create(Tuple.Create("", 866), Tuple.Create<System.Object, System.Int32>(string.Format("javascript:RemoveRow({0},'{1}')", Model.index, Model.RowType)
, 866), false)
);

WriteLiteral("/>\r\n");

            WriteLiteral("        ");

            
            #line 34 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
       Write(Html.HiddenFor(x => x.RowType));

            
            #line default
            #line hidden
            WriteLiteral("\r\n");

            WriteLiteral("        ");

            
            #line 35 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\PriorityFilterRow.cshtml"
       Write(Html.HiddenFor(x => x.index));

            
            #line default
            #line hidden
            WriteLiteral("\r\n    </td>\r\n</tr>\r\n");

        }
    }
}
#pragma warning restore 1591
