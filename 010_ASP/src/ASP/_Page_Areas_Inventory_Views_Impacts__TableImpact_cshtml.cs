#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Inventory.Models;
    using System;
    using System.Data.SqlTypes;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Mvc", "4.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/Impacts/_TableImpact.cshtml")]
    public partial class _Page_Areas_Inventory_Views_Impacts__TableImpact_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ImpactListModel>
    {
        public _Page_Areas_Inventory_Views_Impacts__TableImpact_cshtml()
        {
        }
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
{
WriteLiteral("<table");

WriteLiteral(" id=\"tableTicketImpacts\"");

WriteLiteral(" class=\"table-generic\"");

WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th");

WriteLiteral(" id=\"move\"");

WriteLiteral("></th>\r\n            <th");

WriteLiteral(" class=\"center\"");

WriteLiteral(">Název</th>\r\n            <th");

WriteLiteral(" class=\"center\"");

WriteLiteral(">");

            
            #line 14 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
           Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            
            #line 18 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
        foreach (Requestor.Domain.Model.Entities.InventoryImpact item in Model.InventoryImpacts)
        {

            
            #line default
            #line hidden
WriteLiteral("            <tr");

WriteLiteral(" data-index=\"");

            
            #line 20 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
                                     Write(item.Position);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-id=\"");

            
            #line 20 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
                                                                 Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" >\r\n                <td>\r\n                    <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteAttribute("class", Tuple.Create(" class=\"", 537), Tuple.Create("\"", 589)
, Tuple.Create(Tuple.Create("", 545), Tuple.Create("move-up", 545), true)
            
            #line 21 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create(" ", 552), Tuple.Create<System.Object, System.Int32>((item.Position > 0 ? "" : "hidden")
, 553), false)
);

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 595), Tuple.Create("\"", 634)
            
            #line 22 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 601), Tuple.Create<System.Object, System.Int32>(Url.Content("~/img/icon-up.png")
, 601), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 635), Tuple.Create("\"", 677)
            
            #line 22 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 641), Tuple.Create<System.Object, System.Int32>(GlobalResources.CustomFields.MoveUp
, 641), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 678), Tuple.Create("\"", 722)
            
            #line 22 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 686), Tuple.Create<System.Object, System.Int32>(GlobalResources.CustomFields.MoveUp
, 686), false)
);

WriteLiteral(" /></a>\r\n                    <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteAttribute("class", Tuple.Create(" class=\"", 781), Tuple.Create("\"", 866)
, Tuple.Create(Tuple.Create("", 789), Tuple.Create("move-down", 789), true)
            
            #line 23 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create(" ", 798), Tuple.Create<System.Object, System.Int32>((item.Position + 1 < Model.InventoryImpacts.Count ? "" : "hidden")
, 799), false)
);

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 872), Tuple.Create("\"", 913)
            
            #line 25 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 878), Tuple.Create<System.Object, System.Int32>(Url.Content("~/img/icon-down.png")
, 878), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 914), Tuple.Create("\"", 958)
            
            #line 25 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 920), Tuple.Create<System.Object, System.Int32>(GlobalResources.CustomFields.MoveDown
, 920), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 959), Tuple.Create("\"", 1005)
            
            #line 25 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 967), Tuple.Create<System.Object, System.Int32>(GlobalResources.CustomFields.MoveDown
, 967), false)
);

WriteLiteral(" /></a>\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 28 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
               Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1159), Tuple.Create("\"", 1214)
            
            #line 30 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
, Tuple.Create(Tuple.Create("", 1166), Tuple.Create<System.Object, System.Int32>(Url.Action("EditPartial", new { id = item.Id})
, 1166), false)
);

WriteLiteral(" class=\"editLink\"");

WriteLiteral(">");

            
            #line 30 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
                                                                                      Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    ");

            
            #line 31 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
 using (Html.BeginForm("Delete", "Impacts", new { id = item.Id }, FormMethod.Post, new { @class = "inline" }))
{

#line default
#line hidden
WriteLiteral("<input type=\"submit\" value=\"");

            
            #line 31 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
                                                                                        Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\" />");

}
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");

            
            #line 34 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </tbody>\r\n");

            
            #line 36 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
    if (Model.InventoryImpacts.Count == 0) 
    { 

            
            #line default
            #line hidden
WriteLiteral("        <tfoot>\r\n            <tr>\r\n                <td");

WriteLiteral(" colspan=\"3\"");

WriteLiteral(">");

            
            #line 39 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
                                     Write(LocalResources.Inventory.Impact.Index.ImpactsDoNotExist);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n        </tfoot>\r\n");

            
            #line 41 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</table>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var position = ");

            
            #line 45 "..\..\Areas\Inventory\Views\Impacts\_TableImpact.cshtml"
              Write(Model.InventoryImpacts.Count);

            
            #line default
            #line hidden
WriteLiteral(";\r\n\r\n    $(document).ready(function () {\r\n    $(\'a.move-up, a.move-down\').click" +
"(function () {\r\n        var tr = $(this).closest(\"tr\");\r\n        var index = tr" +
".data(\"index\");\r\n        var moveDown = $(this).hasClass(\'move-down\');\r\n       " +
" \r\n        $(\"#tableImpact\").empty();\r\n        $(\"#tableImpact\").html(\'<div class" +
"=\"loading-32\"></div>\');\r\n\r\n        $.post(\r\n            RQ_URL + \"/Inventory/Imp" +
"acts/FilterMove\",\r\n            {\r\n                index: index,\r\n                mo" +
"veDown: moveDown,\r\n            },\r\n            \"json\"\r\n            )\r\n            " +
".fail(function (error) { alert(error.responseText); })\r\n            .done(function" +
" () {\r\n                ReloadTable();\r\n            })\r\n            .always(functio" +
"n () { $(\'th#move\').removeClass(\"loading-16\"); });\r\n    });\r\n    \r\n    });\r\n</scrip" +
"t>");

        }
    }
}
#pragma warning restore 1591
