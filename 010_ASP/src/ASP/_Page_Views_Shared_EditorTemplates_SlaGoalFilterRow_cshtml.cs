#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 1 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Data.Entity;
    using System.Linq.Expressions;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;

    #line 3 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;

    
    #line 5 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 4 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden

    
    #line 6 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
    
    #line default
    #line hidden
    using GlobalResources;

    using MvcCheckBoxList.Model;
    
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/EditorTemplates/SlaGoalFilterRow.cshtml")]
    public class _Page_Views_Shared_EditorTemplates_SlaGoalFilterRow_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SlaGoalFilterRow>
    {
        public _Page_Views_Shared_EditorTemplates_SlaGoalFilterRow_cshtml()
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

WriteAttribute("class", Tuple.Create(" class=\"", 53), Tuple.Create("\"", 79)
            
            #line 7 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
, Tuple.Create(Tuple.Create("", 61), Tuple.Create<System.Object, System.Int32>(Model.RowType
            
            #line default
            #line hidden
, 61), false)
, Tuple.Create(Tuple.Create("", 75), Tuple.Create("-row", 75), true)
);

            WriteLiteral(">\r\n    <td>\r\n");

            WriteLiteral("        ");

            
            #line 14 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.DropDownGroupListFor(
                x => x.FilterColumn,
                Model.GetFilterFields(),
                new { onchange = string.Format("RuleFieldChanged({0},'{1}')", Model.index, Model.RowType) }));

            
            #line default
            #line hidden
            
            #line 18 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("\r\n    </td>\r\n    <td>\r\n");

            WriteLiteral("        ");

            
            #line 22 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.DropDownListFor(
                x => x.FilterOperator,
                Model.GetFilterOperations()));

            
            #line default
            #line hidden
            
            #line 25 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("\r\n");

            
            #line 26 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
              var field = (SlaGoalConditionFieldEnum)Model.FilterColumn; 
            
            #line default
            #line hidden
            
            #line 27 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.DropDownListFor(
                x => x.FilterStringValue,
                Model.GetFilterFieldEnumValues()));

            
            #line default
            #line hidden
            
            #line 30 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("    </td>\r\n    <td>\r\n        <img");

            WriteLiteral(" class=\"hand\"");

WriteAttribute("src", Tuple.Create(" src='", 735), Tuple.Create("'", 785)
, Tuple.Create(Tuple.Create("", 741), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/img/icon-cross.png")
, 741), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 786), Tuple.Create("\"", 822)
            
            #line 33 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
     , Tuple.Create(Tuple.Create("", 792), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            
            #line default
            #line hidden
, 792), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 823), Tuple.Create("\"", 861)
            
            #line 33 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
                             , Tuple.Create(Tuple.Create("", 831), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            
            #line default
            #line hidden
, 831), false)
);

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 862), Tuple.Create("\"", 949)
, Tuple.Create(Tuple.Create("", 872), Tuple.Create<System.Object, System.Int32>(string.Format("javascript:RemoveRow({0},'{1}')", Model.index, Model.RowType)
, 872), false)
);

WriteLiteral("/>\r\n");

            WriteLiteral("        ");

            
            #line 34 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.HiddenFor(x => x.RowType));

            
            #line default
            #line hidden
            WriteLiteral(" \r\n");

            WriteLiteral("        ");

            
            #line 35 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.HiddenFor(x => x.index));

            
            #line default
            #line hidden
            WriteLiteral("   \r\n");

            WriteLiteral("        ");

            
            #line 36 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.HiddenFor(x => x.PriorityId));

            
            #line default
            #line hidden
            WriteLiteral("\r\n");

            WriteLiteral("        ");

            
            #line 37 "c:\PROGS\NET\requestor-4-11-6931xx\Requestor.Services\RequestorWebMVC\Views\Shared\EditorTemplates\SlaGoalFilterRow.cshtml"
       Write(Html.HiddenFor(x => x.CategoryId));

            
            #line default
            #line hidden
            WriteLiteral("\r\n    </td>\r\n</tr>\r\n");

        }
    }
}
#pragma warning restore 1591
