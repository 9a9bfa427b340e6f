#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.IO;
    
    #line 3 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
    
    #line default
    #line hidden
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using Requestor;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Repository;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/Shared/EditorTemplates/InventoryCategoryRelationInventor" +
        "yField.cshtml")]
    public class _Page_Areas_Inventory_Views_Shared_EditorTemplates_InventoryCategoryRelationInventoryField_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.InventoryCategoryRelationInventoryField>
    {
        public _Page_Areas_Inventory_Views_Shared_EditorTemplates_InventoryCategoryRelationInventoryField_cshtml()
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

WriteAttribute("class", Tuple.Create(" class=\"", 84), Tuple.Create("\"", 157)
, Tuple.Create(Tuple.Create("", 92), Tuple.Create("field-form", 92), true)
, 
            
            #line 9 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                  Tuple.Create(Tuple.Create(" ", 102), Tuple.Create<System.Object, System.Int32>(Html.Raw(Model.Field.Required ? "form-required" : "")
            
            #line default
            #line hidden
, 103), false)
);

WriteLiteral(" >\r\n");

            
            #line 16 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
     if (Model.Field.Type == InventoryFieldTypeEnum.ProductAndVendor)
    {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral(">");

            
            #line 18 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                 Write(LocalResources.Inventory.ConfigurationItem.New.Product);

            
            #line default
            #line hidden
WriteLiteral(" </div>\r\n");

            
            #line 19 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
    }
    else
    {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral(">");

            
            #line 22 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                 Write(Model.Field.Name);

            
            #line default
            #line hidden
WriteLiteral(" </div>\r\n");

            
            #line 23 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <div>\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("name", Tuple.Create(" name=\"", 512), Tuple.Create("\"", 575)
, Tuple.Create(Tuple.Create("", 519), Tuple.Create("FieldValues[", 519), true)
, 
            
            #line 25 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                            Tuple.Create(Tuple.Create("", 531), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 531), false)
, Tuple.Create(Tuple.Create("", 549), Tuple.Create("].Items[", 549), true)
, 
            
            #line 25 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                   Tuple.Create(Tuple.Create("", 557), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 557), false)
, Tuple.Create(Tuple.Create("", 569), Tuple.Create("].Type", 569), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 576), Tuple.Create("\"", 601)
, Tuple.Create(Tuple.Create("", 584), Tuple.Create<System.Object, System.Int32>(Model.Field.Type
            
            #line 25 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                             , 584), false)
);

WriteLiteral(" />\r\n");

            
            #line 34 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
     switch (Model.Field.Type)
    {
        case InventoryFieldTypeEnum.DateTime:
            
            #line default
            #line hidden
WriteLiteral("                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"datetime\"");

WriteAttribute("name", Tuple.Create(" name=\"", 792), Tuple.Create("\"", 855)
, Tuple.Create(Tuple.Create("", 799), Tuple.Create("FieldValues[", 799), true)
, 
            
            #line 36 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 811), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 811), false)
, Tuple.Create(Tuple.Create("", 829), Tuple.Create("].Items[", 829), true)
, 
            
            #line 36 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 837), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 837), false)
, Tuple.Create(Tuple.Create("", 849), Tuple.Create("].Date", 849), true)
);

WriteLiteral(" />\r\n");

            
            #line 37 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
               Write(Html.ValidationMessage("date" + Model.InventoryFieldId + "index" + ViewData["index"]));

            
            #line default
            #line hidden
WriteLiteral(@"                <script>
                    $(document).ready(function () {
                        $("".datetime"").datepicker();
                    });
                </script>
");

            
            #line 43 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 44 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Decimal:

            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"number\"");

WriteLiteral(" step=\"any\"");

WriteAttribute("name", Tuple.Create(" name=\"", 1276), Tuple.Create("\"", 1342)
, Tuple.Create(Tuple.Create("", 1283), Tuple.Create("FieldValues[", 1283), true)
, 
            
            #line 45 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 1295), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 1295), false)
, Tuple.Create(Tuple.Create("", 1313), Tuple.Create("].Items[", 1313), true)
, 
            
            #line 45 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 1321), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 1321), false)
, Tuple.Create(Tuple.Create("", 1333), Tuple.Create("].Decimal", 1333), true)
);

WriteLiteral(" />\r\n");

            
            #line 46 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
               Write(Html.ValidationMessage("decimal" + Model.InventoryFieldId + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 47 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 48 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Checkbox:
            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"checkboxVal\"");

WriteAttribute("name", Tuple.Create(" name=\"", 1602), Tuple.Create("\"", 1665)
, Tuple.Create(Tuple.Create("", 1609), Tuple.Create("FieldValues[", 1609), true)
, 
            
            #line 49 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 1621), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 1621), false)
, Tuple.Create(Tuple.Create("", 1639), Tuple.Create("].Items[", 1639), true)
, 
            
            #line 49 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 1647), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 1647), false)
, Tuple.Create(Tuple.Create("", 1659), Tuple.Create("].Bool", 1659), true)
);

WriteLiteral(" value=\"False\"");

WriteLiteral(" />\r\n");

WriteLiteral("            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"SetValue(this);\"");

WriteLiteral(" />\r\n");

            
            #line 51 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
               Write(Html.ValidationMessage("checkbox" + Model.InventoryFieldId + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 52 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 53 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.DropDown:
            
            #line default
            #line hidden
WriteLiteral("            <select");

WriteAttribute("name", Tuple.Create(" name=\"", 1973), Tuple.Create("\"", 2038)
, Tuple.Create(Tuple.Create("", 1980), Tuple.Create("FieldValues[", 1980), true)
, 
            
            #line 54 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 1992), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 1992), false)
, Tuple.Create(Tuple.Create("", 2010), Tuple.Create("].Items[", 2010), true)
, 
            
            #line 54 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 2018), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 2018), false)
, Tuple.Create(Tuple.Create("", 2030), Tuple.Create("].ItemId", 2030), true)
);

WriteLiteral(">\r\n");

            
            #line 55 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                 foreach (InventoryFieldItem or in Model.Field.Items.OrderBy(o => o.Index)) {

            
            #line default
            #line hidden
WriteLiteral("                    <option");

WriteAttribute("value", Tuple.Create(" value=\"", 2172), Tuple.Create("\"", 2190)
, Tuple.Create(Tuple.Create("", 2180), Tuple.Create<System.Object, System.Int32>(or.Id
            
            #line 56 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                        , 2180), false)
);

WriteLiteral(">");

            
            #line 56 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                 Write(or.Value);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n");

            
            #line 57 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                 }

            
            #line default
            #line hidden
WriteLiteral("            </select>\r\n");

            
            #line 59 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 60 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.ProductAndVendor:
            
            #line default
            #line hidden
WriteLiteral("            <select");

WriteAttribute("name", Tuple.Create(" name=\"", 2396), Tuple.Create("\"", 2461)
, Tuple.Create(Tuple.Create("", 2403), Tuple.Create("FieldValues[", 2403), true)
, 
            
            #line 61 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 2415), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 2415), false)
, Tuple.Create(Tuple.Create("", 2433), Tuple.Create("].Items[", 2433), true)
, 
            
            #line 61 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 2441), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 2441), false)
, Tuple.Create(Tuple.Create("", 2453), Tuple.Create("].ItemId", 2453), true)
);

WriteLiteral(" class=\"searchableProduct\"");

WriteLiteral(" style=\"min-width:150px;\"");

WriteLiteral(">\r\n");

            
            #line 62 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                var productList = Model.Category.Products.ToList();
                if(productList.Count > 0) {
                    productList.Insert(0, new InventoryProduct { Id = -1, Name = "" });
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 66 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                 foreach (InventoryProduct p in productList) {
                    
            
            #line default
            #line hidden
WriteLiteral("                    <option");

WriteAttribute("value", Tuple.Create(" value=\"", 2917), Tuple.Create("\"", 2935)
, Tuple.Create(Tuple.Create("", 2925), Tuple.Create<System.Object, System.Int32>(p.Id
            
            #line 67 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                   , 2925), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 68 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                    Write(p.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </option>\r\n");

            
            #line 70 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                 }

            
            #line default
            #line hidden
WriteLiteral("            </select>\r\n");

            
            #line 72 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 73 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Number:
            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"number\"");

WriteAttribute("name", Tuple.Create(" name=\"", 3193), Tuple.Create("\"", 3258)
, Tuple.Create(Tuple.Create("", 3200), Tuple.Create("FieldValues[", 3200), true)
, 
            
            #line 74 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 3212), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 3212), false)
, Tuple.Create(Tuple.Create("", 3230), Tuple.Create("].Items[", 3230), true)
, 
            
            #line 74 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 3238), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 3238), false)
, Tuple.Create(Tuple.Create("", 3250), Tuple.Create("].Number", 3250), true)
);

WriteLiteral(" />\r\n");

            
            #line 75 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
               Write(Html.ValidationMessage("number" + Model.InventoryFieldId + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 76 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 77 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Text:
            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"text\"");

WriteAttribute("name", Tuple.Create(" name=\"", 3491), Tuple.Create("\"", 3554)
, Tuple.Create(Tuple.Create("", 3498), Tuple.Create("FieldValues[", 3498), true)
, 
            
            #line 78 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 3510), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 3510), false)
, Tuple.Create(Tuple.Create("", 3528), Tuple.Create("].Items[", 3528), true)
, 
            
            #line 78 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 3536), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 3536), false)
, Tuple.Create(Tuple.Create("", 3548), Tuple.Create("].Text", 3548), true)
);

WriteLiteral(" />\r\n");

            
            #line 79 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
               Write(Html.ValidationMessage("text" + Model.InventoryFieldId + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 80 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 81 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Textarea:
            
            #line default
            #line hidden
WriteLiteral("            <textarea");

WriteAttribute("name", Tuple.Create(" name=\"", 3788), Tuple.Create("\"", 3851)
, Tuple.Create(Tuple.Create("", 3795), Tuple.Create("FieldValues[", 3795), true)
, 
            
            #line 82 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                Tuple.Create(Tuple.Create("", 3807), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 3807), false)
, Tuple.Create(Tuple.Create("", 3825), Tuple.Create("].Items[", 3825), true)
, 
            
            #line 82 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                                                       Tuple.Create(Tuple.Create("", 3833), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 3833), false)
, Tuple.Create(Tuple.Create("", 3845), Tuple.Create("].Text", 3845), true)
);

WriteLiteral("></textarea>\r\n");

            
            #line 83 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
               Write(Html.ValidationMessage("text" + Model.InventoryFieldId + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 84 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 85 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Attachments:
            

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"configuration-item-attachments\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 90 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                              Write(GlobalResources.Global.AttachFiles);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n                    </div>\r\n                </div>\r\n            </div>\r\n      " +
"      <script>\r\n                $(document).ready(function () {\r\n                   " +
" LoadPlupload();\r\n                });\r\n            </script>\r\n");

            
            #line 99 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;

            
            #line default
            #line hidden
            
            #line 100 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
        case InventoryFieldTypeEnum.Pictures:
            

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"configuration-item-attachments\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"containerAttachmentsPicture\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" id=\"pickfilespicture\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 105 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                                Write(GlobalResources.Global.AttachFiles);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"filelistpicture\"");

WriteLiteral(">\r\n                    </div>\r\n                </div>\r\n            </div>\r\n      " +
"      <script>\r\n                $(document).ready(function () {\r\n                   " +
" LoadPicturePlupload();\r\n                });\r\n            </script>\r\n");

            
            #line 114 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;
        default:

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("UNKNOWN");

WriteLiteral("\r\n");

            
            #line 116 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
            break;
    }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n");

            
            #line 121 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
 if (Model.Field.Type == InventoryFieldTypeEnum.ProductAndVendor) {

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"field-form\"");

WriteLiteral(">\r\n        <div>\r\n            <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral(">");

            
            #line 124 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                 Write(LocalResources.Inventory.ConfigurationItem.New.Vendor);

            
            #line default
            #line hidden
WriteLiteral(" </div>\r\n            <select");

WriteLiteral(" id=\"vendors\"");

WriteAttribute("name", Tuple.Create(" name=\"", 5714), Tuple.Create("\"", 5781)
, Tuple.Create(Tuple.Create("", 5721), Tuple.Create("FieldValues[", 5721), true)
, 
            
            #line 125 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                  Tuple.Create(Tuple.Create("", 5733), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
            
            #line default
            #line hidden
, 5733), false)
, Tuple.Create(Tuple.Create("", 5751), Tuple.Create("].Items[", 5751), true)
, 
            
            #line 125 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
                                                                 Tuple.Create(Tuple.Create("", 5759), Tuple.Create<System.Object, System.Int32>(Model.Index
            
            #line default
            #line hidden
, 5759), false)
, Tuple.Create(Tuple.Create("", 5771), Tuple.Create("].VendorId", 5771), true)
);

WriteLiteral(" class=\"searchableVendor\"");

WriteLiteral(" style=\"min-width:150px;\"");

WriteLiteral("></select>\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <script>\r\n    $(document).ready(function () {\r\n        $(\".searchableProduct\")" +
".select2().on(\"change\", function (e) {\r\n            LoadVendors(-1);\r\n        });" +
"\r\n        if ($(\"#vendors\").data('select2')) { $(\"#vendors\").select2('destroy'); " +
"}\r\n        $(\"#vendors\").select2();\r\n    });\r\n    </script>\r\n");

            
            #line 127 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\InventoryCategoryRelationInventoryField.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}

#pragma warning restore 1591
