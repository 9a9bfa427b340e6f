#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Linq;
    using System.Linq;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor;
    
    #line 1 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/View/_TopCategoryItems.cshtml")]
    public class _Page_Views_Dashboard__TopCategoryItems_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__TopCategoryItems_cshtml()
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
#line 16 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
 string randomFileName = System.IO.Path.GetRandomFileName();
    var settings = Model.Settings as TopCategoryItemsSettings;

#line default
#line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 200), Tuple.Create("\"", 210)
, Tuple.Create(Tuple.Create("", 205), Tuple.Create<System.Object, System.Int32>(randomFileName
#line 18 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                                              , 205), false)
);

WriteLiteral(" data-id=\"");

#line 18 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

#line 21 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                            Write(randomFileName);

#line default
#line hidden
WriteLiteral("\', {\r\n        chart: {\r\n            type: \'column\'\r\n        },\r\n        title: {\r" +
"\n            text: \'");

#line 25 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
             Write(Html.Raw(settings.Source == 1 ? LocalResources.Dashboard._TopCategoryItems.Tickets : LocalResources.Dashboard._TopCategoryItems.Calls));

#line default
#line hidden
WriteLiteral("\',\r\n        },\r\n        subtitle: {\r\n            text: \'");

#line 27 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
             Write(Html.Raw(LocalResources.Dashboard._TopCategoryItems.Count));

#line default
#line hidden
WriteLiteral(" ");

#line 27 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                                                                       Write(settings.Count);

#line default
#line hidden
WriteLiteral("\'\r\n        },\r\n        colors: [\'#E68523\'],\r\n        xAxis: {\r\n            cate" +
"gories: [\r\n");

#line 30 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                    foreach (var item in Model.TopCategoryItems.OrderByDescending(or => or.Count))
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                        \'");

#line 32 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                          Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Name)));

#line default
#line hidden
WriteLiteral("\',\r\n                    ");

WriteLiteral("\r\n");

#line 33 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                    }

#line default
#line hidden
WriteLiteral("    ],\r\n    crosshair: true\r\n    },\r\n    yAxis: {\r\n            min: 0,\r\n         " +
"   allowDecimals: false,\r\n            title: {\r\n            text: \'");

#line 38 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
             Write(Html.Raw(LocalResources.Dashboard._TopTags.Count));

#line default
#line hidden
WriteLiteral("\'\r\n            }\r\n    },\r\n    legend: {\r\n        enabled: false,\r\n    },\r\n    p" +
"lotOptions: {\r\n        column: {\r\n            pointPadding: 0.2,\r\n           " +
" borderWidth: 0\r\n        }\r\n    },\r\n    credits: {\r\n            enabled: false" +
"\r\n    },\r\n    series: [{\r\n        name: \'");

#line 49 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
              Write(Html.Raw(LocalResources.Dashboard._TopTags.Tag));

#line default
#line hidden
WriteLiteral("\',\r\n        data: [\r\n");

#line 51 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                foreach (var item in Model.TopCategoryItems.OrderByDescending(or => or.Count))
                {

#line default
#line hidden
WriteLiteral("                ");

WriteLiteral("\r\n");

WriteLiteral("                    ");

#line 53 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
               Write(item.Count);

#line default
#line hidden
WriteLiteral(",\r\n                ");

WriteLiteral("\r\n");

#line 54 "..\..\Views\Dashboard\View\_TopCategoryItems.cshtml"
                }

#line default
#line hidden
WriteLiteral("        ]\r\n\r\n    }]\r\n    });\r\n</script>\r\n\r\n");

        }
    }
}

#pragma warning restore 1591
