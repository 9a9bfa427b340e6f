#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Inventory.Models;
    using System;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Security.Claims;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    #line 4 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;

    #line 3 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using MvcCheckBoxList.Model;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Areas.Inventory;
    using Trirand.Web.Mvc;

    #line 2 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
    using GlobalResources;

    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/Import/SelectedColumn.cshtml")]
    public class _Page_Areas_Inventory_Views_Import_SelectedColumn_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.InventorySelectedColumnModel> {
        public _Page_Areas_Inventory_Views_Import_SelectedColumn_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void Execute() {
            
            #line 2 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
  
    ViewBag.Title = "SelectedColumn";
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 7 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
 
DefineSection("head", () => {

            
            #line default
            #line hidden
WriteLiteral("\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 228), Tuple.Create("\"", 295)
            
            #line 9 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 235), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/Inventory/Inventory.css?ver=" + ver)
            
            #line default
            #line hidden
, 235), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n");

            
            #line 10 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
        
        });
    

            
            #line default
            #line hidden
WriteLiteral("\r\n<h1>");

            
            #line 13 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
Write(LocalResources.Inventory.Import.Index.AssignEachItem);

            
            #line default
            #line hidden
WriteLiteral(" </h1>\r\n\r\n");

            
            #line 15 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                 using (Html.BeginForm()) {

            
            #line default
            #line hidden
            
            #line 16 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
Write(Html.HiddenFor(h => h.CategoryId));

            
            #line default
            #line hidden
WriteLiteral("<section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"block-body h2-header\"");

WriteLiteral(">\r\n        <h2>\r\n            \r\n        </h2>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(" style=\"padding-bottom:15px;\"");

WriteLiteral(">\r\n            <div><strong>");

            
            #line 25 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                    Write(LocalResources.Inventory.Import.Index.DatumFormat);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n            <span>");

            
            #line 26 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
             Write(Html.DropDownListFor(m => m.SelectedDateFormate,Model.DataFormate));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n        <h2>");

            
            #line 28 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
       Write(LocalResources.Inventory.Import.Index.BasicData);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(" style=\"padding-bottom:15px;\"");

WriteLiteral(">\r\n            <div><strong>");

            
            #line 30 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                    Write(LocalResources.Inventory.Import.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n            <span>");

            
            #line 31 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
             Write(Html.DropDownList("CiName",Model.HeaderTexts, new {@class="searchable", style="min-width: 170px;"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <span");

WriteLiteral(" class=\"field-validation-error\"");

WriteLiteral(" style=\"color:red;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 33 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
               Write(Html.ValidationMessageFor(f => f.CiName));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </span>\r\n                </span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(" style=\"padding-bottom:15px;\"");

WriteLiteral(">\r\n            <div><strong>");

            
            #line 37 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                    Write(LocalResources.Inventory.Import.Index.Impact);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n            <span>");

            
            #line 38 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
             Write(Html.DropDownList("CiImpact",Model.HeaderTexts, new {@class="searchable", style="min-width: 170px;"}));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(" style=\"padding-bottom:15px;\"");

WriteLiteral(">\r\n            <div><strong>");

            
            #line 41 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                    Write(LocalResources.Inventory.Import.Index.Location);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n            <span>");

            
            #line 42 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
             Write(Html.DropDownList("CiLocation",Model.HeaderTexts, new {@class="searchable", style="min-width: 170px;"}));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(" style=\"padding-bottom:15px;\"");

WriteLiteral(">\r\n            <div><strong>");

            
            #line 45 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                    Write(LocalResources.Inventory.Import.Index.Description);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n            <span>");

            
            #line 46 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
             Write(Html.DropDownList("CiDescription",Model.HeaderTexts, new {@class="searchable", style="min-width: 170px;"}));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n");

            
            #line 48 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
         int i = 0;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 49 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
         foreach (var item in Model.Categories) {
             if (item.Fields.Count > 0) {

            
            #line default
            #line hidden
WriteLiteral("                <hr");

WriteLiteral(" class=\"hr-edge\"");

WriteLiteral(" />\r\n");

WriteLiteral("                <h2>");

            
            #line 52 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
               Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n");

            
            #line 53 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                 Write(Html.Hidden("CategoriesSettings["+i+"].CategoryId", item.Id));

            
            #line default
            #line hidden
            
            #line 54 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                 int j = 0;

            
            #line default
            #line hidden
            
            #line 55 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                 foreach (var ff in item.Fields.Where(fl => fl.Field.Type != Requestor.Domain.Model.Enumerations.InventoryFieldTypeEnum.Attachments && fl.Field.Type != Requestor.Domain.Model.Enumerations.InventoryFieldTypeEnum.Pictures && fl.Field.Type != Requestor.Domain.Model.Enumerations.InventoryFieldTypeEnum.Signature)) {

            
            #line default
            #line hidden
WriteLiteral("                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3298), Tuple.Create("\"", 3318)
            
            #line 56 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 3306), Tuple.Create<System.Object, System.Int32>(item.Id
            
            #line default
            #line hidden
, 3306), false)
);

WriteAttribute("name", Tuple.Create(" name='", 3319), Tuple.Create("'", 3419)
            
            #line 56 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 3326), Tuple.Create<System.Object, System.Int32>(Html.Raw("CategoriesSettings["+i+"].Columns["+j+"].CategoryId")
            
            #line default
            #line hidden
, 3326), false)
);

WriteLiteral(" />\r\n                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3465), Tuple.Create("\"", 3507)
            
            #line 57 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 3473), Tuple.Create<System.Object, System.Int32>(ff.Field.Required.ToString()
            
            #line default
            #line hidden
, 3473), false)
);

WriteAttribute("name", Tuple.Create(" name='", 3508), Tuple.Create("'", 3606)
            
            #line 57 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 3515), Tuple.Create<System.Object, System.Int32>(Html.Raw("CategoriesSettings["+i+"].Columns["+j+"].Required")
            
            #line default
            #line hidden
, 3515), false)
);

WriteLiteral(" />\r\n                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3652), Tuple.Create("\"", 3683)
            
            #line 58 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 3660), Tuple.Create<System.Object, System.Int32>(ff.InventoryFieldId
            
            #line default
            #line hidden
, 3660), false)
);

WriteAttribute("name", Tuple.Create(" name='", 3684), Tuple.Create("'", 3781)
            
            #line 58 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 3691), Tuple.Create<System.Object, System.Int32>(Html.Raw("CategoriesSettings["+i+"].Columns["+j+"].FieldId")
            
            #line default
            #line hidden
, 3691), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("                    <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(" style=\"padding-bottom:15px;\"");

WriteLiteral(">\r\n                        <div><strong>");

            
            #line 61 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                                Write(ff.Field.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n                        <span>");

            
            #line 62 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                         Write(Html.DropDownList("CategoriesSettings["+i+"].Columns["+j+"].Value",Model.HeaderTexts, new {@class="searchable", style="min-width: 170px;"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            <span");

WriteLiteral(" class=\"field-validation-error\"");

WriteLiteral(" style=\"color:red;\"");

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 64 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                           Write(Html.ValidationMessage("C"+item.Id + "F"+ff.InventoryFieldId));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </span>\r\n                        </span>\r\n                        \r\n                    </div>\r\n");

WriteLiteral("                    <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n");

            
            #line 69 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
                    j++;
                }
                i++;
            }
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n    </section>\r\n");

WriteLiteral("    <input");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4675), Tuple.Create("\"", 4711)
            
            #line 75 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
, Tuple.Create(Tuple.Create("", 4683), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Next
            
            #line default
            #line hidden
, 4683), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n");

            
            #line 76 "..\..\Areas\Inventory\Views\Import\SelectedColumn.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
