#pragma warning disable 1591

namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.IO;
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
    using System.Web.WebPages.Html;
    using Trirand.Web.Mvc;
    using GlobalResources;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC.Areas.Inventory.Models;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    
    #line 2 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line 3 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
    using System.Web.Routing;
    
    #line 4 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
    using Trirand.Web.Mvc;
    
    #line 5 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line 6 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
    
    #line 7 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;
    
    #line default
    #line hidden
    using LocalResources.Inventory.InventoryAdministration;
    using LocalResources.Inventory.CustomFieldsManager;
    
    
    /// <summary>
    /// _Page_Areas_Inventory_Views_InventoryAdministration__InventoryCategory_cshtml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/InventoryAdministration/InventoryCategory.cshtml")]
    public class _Page_Areas_Inventory_Views_InventoryAdministration__InventoryCategory_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.InventoryCategoryModel>
    {
        public _Page_Areas_Inventory_Views_InventoryAdministration__InventoryCategory_cshtml()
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
            
            #line 8 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
Write(Html.HiddenFor(fr => fr.CategoryType));

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"left\"");

WriteLiteral(" style=\"width:60%;margin-bottom: 5px;\"");

WriteLiteral(">\r\n    <section>\r\n        <div>\r\n            <table");

WriteLiteral(" class=\"body-form inventoryAdministration\"");

WriteLiteral(">\r\n                <tr>\r\n                    <th>");

            
            #line 15 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(Html.DisplayNameFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 17 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(Html.TextBoxFor(m => m.Name, new { @class = "input-text radius", size = 29 }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <strong>");

            
            #line 18 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                          Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 21 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                if (Model.CategoryType == InventoryCategoryAndFieldTypeEnum.MainItem && !Model.Edit)
                {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>");

            
            #line 23 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(Html.DisplayNameFor(m => m.ParentId));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 26 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(Html.DropDownListTreeFor(m => m.ParentId, Model.InventoryCategories, y => y.Children.OrderBy(x => x.Name).ToList(), y => y.Id, y => y.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 30 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                }
                else
                {

            
            #line default
            #line hidden
            
            #line 32 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(Html.HiddenFor(h => h.ParentId));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>");

            
            #line 35 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(Html.DisplayNameFor(m => m.Description));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <td>");

            
            #line 36 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(Html.TextAreaFor(m => m.Description, 5, 35, new { }));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                </tr>\r\n                <tr>\r\n                    <th></" +
"th>\r\n                    <td>\r\n                        <div");

WriteLiteral(" id=\"ParentsAttributes\"");

WriteLiteral(">\r\n\r\n                        </div>\r\n                    </td>\r\n                " +
"</tr>\r\n                <tr>\r\n                    <th>");

            
            #line 46 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                   Write(NewInventoryCategory.OwnFields);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <td>\r\n                        <div>\r\n               " +
"             <div");

WriteLiteral(" class=\"draggaableItems\"");

WriteLiteral(" style=\"width:100%;\"");

WriteLiteral(">\r\n                                <ul");

WriteLiteral(" id=\"sortable\"");

WriteLiteral(" style=\"border:1px dashed #bebebe;min-height:200px;min-width:100px;\"");

WriteLiteral(">\r\n");

            
            #line 68 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                    
            
            #line default
            #line hidden
            
            #line 68 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                     if (Model.CustomFields != null && Model.CustomFields.Count > 0)
                                    {
                                        foreach (var field in Model.CustomFields)
                                        {

            
            #line default
            #line hidden
WriteLiteral("                                            <li");

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 2383), Tuple.Create("\"", 2561)
            
            #line 71 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 2393), Tuple.Create("show(", 2393), true)
, Tuple.Create(Tuple.Create("", 2398), Tuple.Create<System.Object, System.Int32>((int)field.TypeField
            
            #line default
            #line hidden
, 2398), false)
, Tuple.Create(Tuple.Create("", 2421), Tuple.Create(",this,", 2421), true)
            
            #line 71 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                                             , Tuple.Create(Tuple.Create("", 2427), Tuple.Create<System.Object, System.Int32>(Convert.ToInt32((field.TypeForSystem == InventoryCategoryAndFieldTypeEnum.MainItem)).ToString()
            
            #line default
            #line hidden
, 2427), false)
, Tuple.Create(Tuple.Create("", 2559), Tuple.Create(");", 2559), true)
);

WriteLiteral(">\r\n                                                <div>\r\n                    " +
"                                <span>");

            
            #line 73 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                                     Write(field.Name);

            
            #line default
            #line hidden
WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 2716), Tuple.Create("\"", 2735)
            
            #line 73 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 2724), Tuple.Create<System.Object, System.Int32>(field.Name
            
            #line default
            #line hidden
, 2724), false)
);

WriteLiteral(" />\r\n                                                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2813), Tuple.Create("\"", 2849)
            
            #line 74 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 2821), Tuple.Create<System.Object, System.Int32>(field.Required.ToString()
            
            #line default
            #line hidden
, 2821), false)
);

WriteLiteral(" />\r\n                                                    <input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 2927), Tuple.Create("\"", 2958)
            
            #line 75 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 2935), Tuple.Create<System.Object, System.Int32>((int)field.TypeField
            
            #line default
            #line hidden
, 2935), false)
);

WriteLiteral(" />\r\n                                                    <input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 3036), Tuple.Create("\"", 3053)
            
            #line 76 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 3044), Tuple.Create<System.Object, System.Int32>(field.Id
            
            #line default
            #line hidden
, 3044), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("                                                    ");

            
            #line 78 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                               Write(Html.HiddenFor(m => field.DatabaseId));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                                                    ");

            
            #line 79 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                               Write(Html.HiddenFor(m => field.DatabaseId2));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                                                    ");

            
            #line 80 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                               Write(Html.HiddenFor(m => field.TypeForSystem));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 81 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                        if (field.TypeField == TypeEnum.DropDown)
                                                        {

            
            #line default
            #line hidden
WriteLiteral("                                                        <select");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" class=\"visual\"");

WriteLiteral("></select>\r\n");

WriteLiteral("                                                        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n");

WriteLiteral("                                                        <div");

WriteLiteral(" class=\"inventoryValue\"");

WriteLiteral(">\r\n");

            
            #line 87 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                             foreach (var w in field.Values)
                                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"id\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4107), Tuple.Create("\"", 4124)
            
            #line 89 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 4115), Tuple.Create<System.Object, System.Int32>(w.Id
            
            #line default
            #line hidden
, 4115), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("                                                                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'value\'");

WriteAttribute("value", Tuple.Create(" value=\'", 4228), Tuple.Create("\'", 4248)
            
            #line 90 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
, Tuple.Create(Tuple.Create("", 4236), Tuple.Create<System.Object, System.Int32>(w.Value
            
            #line default
            #line hidden
, 4236), false)
);

WriteLiteral(" />\r\n");

            
            #line 91 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                            }

            
            #line default
            #line hidden
WriteLiteral("                                                        </div>\r\n");

            
            #line 93 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                        }
                                                        else
                                                        {

            
            #line default
            #line hidden
WriteLiteral("                                                        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\"visual\"");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n");

WriteLiteral("                                                        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" class=\"indexes\"");

WriteLiteral(" />\r\n");

            
            #line 98 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n                     " +
"                       </li>\r\n");

            
            #line 101 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                        }
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </ul>\r\n                            </div>\r\n   " +
"                     </div>\r\n                    </td>\r\n                </tr>" +
"\r\n            </table>\r\n\r\n        </div>\r\n    </section>\r\n   \r\n</div>\r\n<div");

WriteLiteral(" class=\"right draggaableItems\"");

WriteLiteral(" style=\"width:38%;border:1px dashed #bebebe;margin-bottom: 5px;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" style=\"margin:5px;\"");

WriteLiteral(">\r\n        <h2>");

            
            #line 112 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
       Write(NewInventoryCategory.Fileds);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <p>\r\n");

WriteLiteral("            ");

            
            #line 114 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
       Write(NewInventoryCategory.Drag);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </p>\r\n        <ul>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable text-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-text-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 121 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.TextInput);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable number-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-numeric-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 128 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.NumberInput);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable decimal-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-decimal-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 135 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.NumberInput);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable checkbox-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-checkbox-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 142 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.Checkbox);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable dropdown-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-dropdown-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 149 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.Dropdown);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable textarea-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-multiline-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 156 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.TextArea);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable datetime-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-datetime-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 163 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.Datetime);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable attachments-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-attachments-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 171 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.Attachments);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable pictures-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-attachments-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 177 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.Pictures);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"ui-state-highlight draggable productandvendor-drag\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field-productandvendor-drag\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 181 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                Write(NewInventoryCategory.ProductAndVendor);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </li>\r\n        </ul>\r\n    </div>\r\n" +
"    <div");

WriteLiteral(" style=\"margin:5px;\"");

WriteLiteral(">\r\n        <h2>");

            
            #line 186 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
       Write(NewInventoryCategory.PreparedFields);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <ul>\r\n");

            
            #line 188 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
             if (Model.PreparedFields != null && Model.PreparedFields.Count > 0)
            {
                foreach (var field in Model.PreparedFields)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <li");

WriteLiteral(" class=\"ui-state-highlight draggable custom-drag\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" data-text=\"");

            
            #line 192 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                     Write(field.Name);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-id=\"");

            
            #line 192 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                     Write(field.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 193 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                       Write(field.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </li>\r\n");

            
            #line 196 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("        </ul>\r\n");

WriteLiteral("        ");

            
            #line 198 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
        Write(Html.ActionLink(NewInventoryCategory.NewCustomField, "Index", new { area = "Inventory", controller = "CustomFieldsManager" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n<br />\r\n\r\n<div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"templates\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(">\r\n    ");

WriteLiteral("\r\n    <div");

WriteLiteral(" id=\"templateText\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 9403), Tuple.Create("\"", 9492)
, Tuple.Create(Tuple.Create("", 9411), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 9411), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"1\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\"visual\"");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" class=\"indexes\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateTextArea\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 9890), Tuple.Create("\"", 9979)
, Tuple.Create(Tuple.Create("", 9898), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 9898), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"8\"");

WriteLiteral(" />\r\n        <textarea");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" style=\"resize:none;\"");

WriteLiteral(" class=\"visual\"");

WriteLiteral("></textarea>\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" class=\"indexes\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateNumber\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 10396), Tuple.Create("\"", 10485)
, Tuple.Create(Tuple.Create("", 10404), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 10404), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"2\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'number\'");

WriteLiteral(" class=\"visual\"");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'number\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" class=\"indexes\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateCheckbox\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 10887), Tuple.Create("\"", 10976)
, Tuple.Create(Tuple.Create("", 10895), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 10895), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"3\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'checkbox\'");

WriteLiteral(" class=\"visual\"");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'checkbox\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" class=\"indexes\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateDatePicker\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 11384), Tuple.Create("\"", 11473)
, Tuple.Create(Tuple.Create("", 11392), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 11392), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"4\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'datepicker visual\'");

WriteLiteral(" disabled=\'disabled\'");

WriteAttribute("value", Tuple.Create(" value=\"", 11641), Tuple.Create("\"", 11682)
, Tuple.Create(Tuple.Create("", 11649), Tuple.Create<System.Object, System.Int32>(DateTime.Now.ToShortDateString()
, 11649), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'datepicker indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteAttribute("value", Tuple.Create(" value=\"", 11763), Tuple.Create("\"", 11804)
, Tuple.Create(Tuple.Create("", 11771), Tuple.Create<System.Object, System.Int32>(DateTime.Now.ToShortDateString()
, 11771), false)
);

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateDecimal\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 11976), Tuple.Create("\"", 12065)
, Tuple.Create(Tuple.Create("", 11984), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 11984), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"6\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'number\'");

WriteLiteral(" class=\'decimal visual\'");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'number\'");

WriteLiteral(" class=\'decimal indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateDropdown\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 12501), Tuple.Create("\"", 12590)
, Tuple.Create(Tuple.Create("", 12509), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 12509), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"5\"");

WriteLiteral(" />\r\n        <select");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" class=\"visual\"");

WriteLiteral("></select>\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"inventoryValue\"");

WriteLiteral(">\r\n\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateAttachments\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 13052), Tuple.Create("\"", 13141)
, Tuple.Create(Tuple.Create("", 13060), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 13060), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"9\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'visual\'");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templatePictures\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitle);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 13539), Tuple.Create("\"", 13628)
, Tuple.Create(Tuple.Create("", 13547), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitle
, 13547), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"10\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'visual\'");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateProductAndVendor\"");

WriteLiteral(">\r\n        <span>");

Write(NewInventoryCategory.FieldTitleProductAndVendor);

WriteLiteral("</span><input");

WriteLiteral(" type=\'hidden\'");

WriteAttribute("value", Tuple.Create(" value=\"", 14051), Tuple.Create("\"", 14156)
, Tuple.Create(Tuple.Create("", 14059), Tuple.Create<System.Object, System.Int32>(NewInventoryCategory.FieldTitleProductAndVendor
, 14059), false)
);

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"11\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'visual\'");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateCustom\"");

WriteLiteral(">\r\n        <span></span><input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"100\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'visual\'");

WriteLiteral(" disabled=\'disabled\'");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'indexes\'");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n    </div>\r\n    ");

WriteLiteral("\r\n    <div");

WriteLiteral(" id=\"templateEditText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateTextAreaText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateNumberText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateDecimalText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateCheckboxText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateAttachmentsText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templatePicturesText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateDateTimeText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateProductAndVendorText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateCustomText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateDropdownText\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" onchange=\"requiredChangeHidden();\"");

WriteLiteral(" class=\"requreidBox\"");

WriteLiteral(" /> ");

Write(NewInventoryCategory.FieldRequire);

WriteLiteral("<br />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"custom-form-items\"");

WriteLiteral(">\r\n            <h1>");

Write(New.Items);

WriteLiteral(" </h1>\r\n            <div");

WriteLiteral(" class=\"overflow\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n                    <div>\r\n                        <input");

WriteLiteral(" class=\"tbItemText\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" maxlength=\"256\"");

WriteLiteral(" />\r\n                    </div>\r\n                    <div>\r\n                        <select");

WriteLiteral(" class=\"listboxItemsId\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" size=\"8\"");

WriteLiteral(">\r\n\r\n                        </select>\r\n                        <select");

WriteLiteral(" class=\"listboxItems\"");

WriteLiteral(" size=\"8\"");

WriteLiteral(">\r\n                        </select>\r\n                    </div>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n                    <div><a");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue aItemAdd\"");

WriteLiteral(">");

Write(GlobalResources.Global.Add);

WriteLiteral("</a></div>\r\n                    <div><a");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue aItemUpdate\"");

WriteLiteral(">");

Write(GlobalResources.Global.Update);

WriteLiteral("</a></div>\r\n                    <div><a");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue aItemMoveUp\"");

WriteLiteral(">");

Write(GlobalResources.Global.Up);

WriteLiteral("</a></div>\r\n                    <div><a");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue aItemMoveDown\"");

WriteLiteral(">");

Write(GlobalResources.Global.Down);

WriteLiteral("</a></div>\r\n                    <div><a");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue aItemDelete\"");

WriteLiteral(">");

Write(GlobalResources.Global.Delete);

WriteLiteral("</a></div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        ");

WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"templateValue\"");

WriteLiteral(">\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"valueForDropdown\"");

WriteLiteral(" />\r\n            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" onclick=\"DeleteValue(this);\"");

WriteLiteral(">");

Write(GlobalResources.Global.Delete);

WriteLiteral("</button>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-form\"");

WriteLiteral(" title=\"Edit form field\"");

WriteLiteral(@">

</div>

<script>
    var dialog, actualEditElement, dropDownBound = false;
    $(function () {
        $(""#ParentId"").change(function () {
            LoadParentAttributes();
        });

        setDataToSend();
        $(""#sortable"").droppable({
            accept: ""li.draggable"",
            drop: function (event, ui) {
                if (ui.draggable.hasClass(""text-drag"")){
                    $(""<li onclick='show(1,this,1);'>"" + $(""#templateText"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""number-drag"")) {
                    $(""<li onclick='show(2,this,1);'>"" + $(""#templateNumber"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""checkbox-drag"")){
                    $(""<li onclick='show(3,this,1);'>"" + $(""#templateCheckbox"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""datetime-drag"")) {
                    $(""<li onclick='show(4,this,1);'>"" + $(""#templateDatePicker"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""dropdown-drag"")) {
                    $(""<li onclick='show(5,this,1);'>"" + $(""#templateDropdown"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""decimal-drag"")) {
                    $(""<li onclick='show(6,this,1);'>"" + $(""#templateDecimal"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""textarea-drag"")) {
                    $(""<li onclick='show(8,this,1);'>"" + $(""#templateTextArea"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""attachments-drag"")) {
                    $(""<li onclick='show(9,this,1);'>"" + $(""#templateAttachments"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""pictures-drag"")) {
                    $(""<li onclick='show(10,this,1);'>"" + $(""#templatePictures"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""productandvendor-drag"")) {
                    $(""<li onclick='show(11,this,1);'>"" + $(""#templateProductAndVendor"").html() + ""</li>"").appendTo(this);
                }
                if (ui.draggable.hasClass(""custom-drag"")) {
                    var item = $(""<li onclick='show(100,this,1);'>"" + $(""#templateCustom"").html() + ""</li>"");
                    
                    $(item).appendTo(this);
                    $(item).find(""span"").text(ui.draggable.find(""div"").data(""text""));
                    $($(item).find(""input[type='hidden']"")[3]).val(ui.draggable.find(""div"").data(""id""));
                }
                $(""#sortable li:last-child"").trigger(""click"");
                setDataToSend();
            }
        }).sortable({
            items: ""li:not(.draggable)"",
        });
        $("".draggable"").draggable({
            helper: ""clone"",
        });
        $(""ul, li"").disableSelection();

        dialog = $(""#dialog-form"").dialog({
            autoOpen: false,
            modal: true,
            buttons: {
                """);

            
            #line default
            #line hidden
            
            #line 285 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                  Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\" : deleteItem,\r\n                \"");

            
            #line 286 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                  Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral(@""": save,
                Cancel: function () {
                    dialog.dialog(""close"");
                }
            },
            close: close,
        });
        LoadParentAttributes();


    });

    function DropDown()
    {
        if (dropDownBound) {
            return;
        }
        dropDownBound = true;

        $(""#dialog-form"").on('click', '.aItemAdd', function () {
            var title = $(""#dialog-form .tbItemText"").val().trim();
            var checked = $(""#dialog-form .cbItemChecked"").is("":checked"");

            if (title != '') {
                var text = title;

                if (checked) {
                    text += "" [X]"";
                }

                $(""#dialog-form .listboxItems"").append($(""<option/>"", { value: 0, text: text, ""data-title"": title, ""data-checked"": checked }));
                $(""#dialog-form .listboxItemsId"").append($(""<option/>"", { value: 0, text: 0, ""data-title"": 0, ""data-checked"": checked }));
                $(""#dialog-form .tbItemText"").val('');
                $(""#dialog-form .cbItemChecked"").prop(""checked"", false);
            }
        });

        $(""#dialog-form"").on('click', '.aItemDelete', function () {
            $(""#dialog-form .listboxItemsId"").prop('selectedIndex', $(""#dialog-form .listboxItems"").prop(""selectedIndex""));
            $(""#dialog-form .listboxItems option:selected"").remove();
            $(""#dialog-form .listboxItemsId option:selected"").remove();
            $(""#dialog-form .aItemUpdate"").attr(""disabled"", ""disabled"");
            $(""#dialog-form .aItemMoveUp"").attr(""disabled"", ""disabled"");
            $(""#dialog-form .aItemMoveDown"").attr(""disabled"", ""disabled"");
            $(""#dialog-form .aItemDelete"").attr(""disabled"", ""disabled"");
        });

        $(""#dialog-form"").on('click', '.aItemMoveUp', function () {
            $(""#dialog-form .listboxItemsId"").prop('selectedIndex', $(""#dialog-form .listboxItems"").prop(""selectedIndex""));

            $(""#dialog-form .listboxItems option:selected"").each(function () {
                var listItem = $(this);
                var listItemIndex = $(""#dialog-form .listboxItems option"").index(listItem);
                if (listItemIndex > 0) {
                    listItem.insertBefore(listItem.prev());
                }
            });

            $(""#dialog-form .listboxItemsId option:selected"").each(function () {
                var listItem = $(this);
                var listItemIndex = $(""#dialog-form .listboxItemsId option"").index(listItem);
                if (listItemIndex > 0) {
                    listItem.insertBefore(listItem.prev());
                }
            });
        });

        $(""#dialog-form"").on('click', '.aItemMoveDown', function () {
            var itemsCount = $(""#dialog-form .listboxItems option"").length;

            $(""#dialog-form .listboxItemsId"").prop('selectedIndex', $(""#dialog-form .listboxItems"").prop(""selectedIndex""));

            $($(""#dialog-form .listboxItems option:selected"").get().reverse()).each(function () {
                var listItem = $(this);
                var listItemIndex = $(""#dialog-form .listboxItems option"").index(listItem);
                if (listItemIndex < itemsCount) {
                    listItem.insertAfter(listItem.next());
                }
            });
            $($(""#dialog-form .listboxItemsId option:selected"").get().reverse()).each(function () {
                var listItem = $(this);
                var listItemIndex = $(""#dialog-form .listboxItemsId option"").index(listItem);
                if (listItemIndex < itemsCount) {
                    listItem.insertAfter(listItem.next());
                }
            });
        });

        $(""#dialog-form"").on('click', '.aItemUpdate', function () {
            var title = $(""#dialog-form .tbItemText"").val().trim();
            var checked = $(""#dialog-form .cbItemChecked"").is("":checked"");

            if (title != '') {
                var text = title;

                if (checked) {
                    text += "" [X]"";
                }

                var item = $(""#dialog-form .listboxItems :selected"");
                item.text(text);
                item.data('title', title);
                item.data('checked', checked);

                $(""#dialog-form .tbItemText"").val(title); //if trimmed
            }
        });

        $(""#dialog-form"").on('change', '.listboxItems', function () {
            var item = $(""#dialog-form .listboxItems :selected"");
            var title = item.data('title');
            var checked = item.data('checked');

            $(""#dialog-form .tbItemText"").val(title);
            $(""#dialog-form .cbItemChecked"").prop(""checked"", checked);

            $(""#dialog-form .aItemUpdate"").removeAttr(""disabled"", ""disabled"");
            $(""#dialog-form .aItemMoveUp"").removeAttr(""disabled"", ""disabled"");
            $(""#dialog-form .aItemMoveDown"").removeAttr(""disabled"", ""disabled"");
            $(""#dialog-form .aItemDelete"").removeAttr(""disabled"", ""disabled"");
        });

        $(""#dialog-form"").on('input', '.tbItemText', function () {
            if ($(this).val() == '') {
                $(""#dialog-form .aItemAdd"").attr(""disabled"", ""disabled"");
            }
            else {
                $(""#dialog-form .aItemAdd"").removeAttr(""disabled"");
            }
        });
    }

    function LoadParentAttributes() {
        $(""#ParentsAttributes"").html('<div class=""loading-32""></div>');
        $(""#ParentsAttributes"").load('");

            
            #line default
            #line hidden
            
            #line 381 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                                  Write(Url.Action("ParentAttributes"));

            
            #line default
            #line hidden
WriteLiteral(@"' + ""/"" + $(""#ParentId"").val());
    }

    function AddValue()
    {
        $(""#dialog-form .inventoryValue"").append($(""#templateValue"").html());
    }

    function DeleteValue(element)
    {
        $(element).parent().remove();
    }

    function setDataToSend() {
        //set index for array
        $(""#sortable"").find(""input:not(.visual).indexes"").each(function (index) {
            $(this).attr(""name"", ""text_"" + index);
            var hiddenInput = $(this).parent().find(""input[type='hidden']:not('.value')"").toArray();

            $(hiddenInput[0]).attr(""name"", ""CustomFields["" + index + ""].Name""); //""hiddenText_"" + index);
            $(hiddenInput[1]).attr(""name"", ""CustomFields["" + index + ""].Required"");//""hiddenTextRequired_"" + index);
            $(hiddenInput[2]).attr(""name"", ""CustomFields["" + index + ""].TypeField"");
            if(hiddenInput.length > 2)
            {
                $(hiddenInput[3]).attr(""name"", ""CustomFields["" + index + ""].Id"");
            }
            if(hiddenInput.length > 3)
            {
                $(hiddenInput[4]).attr(""name"", ""CustomFields["" + index + ""].DatabaseId"");
                $(hiddenInput[5]).attr(""name"", ""CustomFields["" + index + ""].DatabaseId2"");
            }

            var values = $(this).parent().find(""input[type='hidden'].value"").toArray();
            var valuesId = $(this).parent().find(""input[type='hidden'].id"").toArray();
            for(var i = 0;i<values.length;i++)
            {
                $(valuesId[i]).attr(""name"", ""CustomFields["" + index + ""].Values["" + i + ""].Id"");
                $(values[i]).attr(""name"", ""CustomFields["" + index + ""].Values["" + i + ""].Value"");
            }
        });
        //set type for server
        $(""#sortable"").find(""input[type='text']:not(.visual):not(.datepicker)"").each(function (index) {
            $(this).attr(""name"", ""text_"" + index);
        });
        $(""#sortable"").find(""input[type='number']:not(.visual):not(.datepicker):not(.decimal)"").each(function (index) {
            $(this).attr(""name"", ""number_"" + index);
        });
        $(""#sortable"").find(""input[type='number'].decimal:not(.visual):not(.datepicker)"").each(function (index) {
            $(this).attr(""name"", ""number_"" + index);
        });
        $(""#sortable"").find(""input[type='checkbox']:not(.visual):not(.datepicker)"").each(function (index) {
            $(this).attr(""name"", ""checkbox_"" + index);
        });
        $(""#sortable"").find(""input[type='text'].datepicker:not(.visual)"").each(function (index) {
            $(this).attr(""name"", ""datepicker_"" + index);
        });
    }

    function datePickerInit() {
        $("".datepicker"").datepicker();
    }

    function deleteItem()
    {
        $(actualEditElement).remove();
        dialog.dialog(""close"");
        setDataToSend();
    }

    function requiredChangeHidden()
    {
        if ($(""#dialog-form .requreidBox"").is(':checked'))
            $($(actualEditElement).find(""input[type='hidden']"")[1]).val(true);
        else
            $($(actualEditElement).find(""input[type='hidden']"")[1]).val(false);
    }

    function save() {
        var value = $(""#dialog-form"").find(""input[type='text']"").val();
        $(actualEditElement).find(""span"").text(value);
        $(actualEditElement).find(""input[type='hidden']"").first().val(value);

        $(actualEditElement).find("".inventoryValue"").empty();
        //$(""#dialog-form"").find("".valueForDropdown"").each(function (index, element) {            
        //    $(actualEditElement).find("".inventoryValue"").append(""<input type='hidden' class='value' value='"" + $(element).val() + ""' />"");
        //});

        $(""#dialog-form .listboxItems option"").each(function (index, element) {
            $(actualEditElement).find("".inventoryValue"").append($(""<input type='hidden' class='value' data-id='0' />"").attr({ ""data-checked"": String($(this).data('checked')), value: String($(this).data('title')) }));
            //arr.push({ Id: parseInt($(this).val()), Title: $(this).data('title'), DefaultValueBoolean: $(this).data('checked'), Index: i++ });
        })
        $(""#dialog-form .listboxItemsId option"").each(function (index, element) {
            $(actualEditElement).find("".inventoryValue"").append($(""<input type='hidden' class='id' data-id='0' />"").attr({ ""data-checked"": String($(this).data('checked')), value: String($(this).data('title')) }));
            //arr.push({ Id: parseInt($(this).val()), Title: $(this).data('title'), DefaultValueBoolean: $(this).data('checked'), Index: i++ });
        })

        dialog.dialog(""close"");
        setDataToSend();
    }

    function close() {
        dialog.dialog(""close"");
    }

    function show(type, element, canDelete) {
        actualEditElement = element;
        if (!canDelete) {
            dialog = $(""#dialog-form"").dialog({
                autoOpen: false,
                width: 450,
                modal: true,
                buttons: {
                    """);

            
            #line default
            #line hidden
            
            #line 510 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                          Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral("\": save,\r\n                    Cancel: function () {\r\n                        dialog" +
".dialog(\"close\");\r\n                    }\r\n                },\r\n                " +
"close: close,\r\n            });\r\n        }\r\n        else {\r\n            dialog =" +
" $(\"#dialog-form\").dialog({\r\n                autoOpen: false,\r\n                wi" +
"dth: 450,\r\n                modal: true,\r\n                buttons: {\r\n               " +
"     \"");

            
            #line default
            #line hidden
            
            #line 523 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                      Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\": deleteItem,\r\n                    \"");

            
            #line 524 "..\..\Areas\Inventory\Views\InventoryAdministration\InventoryCategory.cshtml"
                      Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral(@""": save,
                    Cancel: function () {
                        dialog.dialog(""close"");
                    }
                },
                close: close,
            });
        }
        if (type == 1) {
            $(""#dialog-form"").html($(""#templateEditText"").html());
        }
        else if (type == 2) {
            $(""#dialog-form"").html($(""#templateNumberText"").html());
        }
        else if (type == 3) {
            $(""#dialog-form"").html($(""#templateCheckboxText"").html());
        }
        else if (type == 4) {
            $(""#dialog-form"").html($(""#templateDateTimeText"").html());
        }
        else if (type == 5) {
            $(""#dialog-form"").html($(""#templateDropdownText"").html());
            $(element).find("".value"").each(function (index, element) {
                $(""#dialog-form .inventoryValue"").append($(""#templateValue"").html());
            });
            DropDown();
        }
        else if (type == 6) {
            $(""#dialog-form"").html($(""#templateDecimalText"").html());
        }
        else if(type == 8)
        {
            $(""#dialog-form"").html($(""#templateTextAreaText"").html());
        }
        else if (type == 9) {
            $(""#dialog-form"").html($(""#templateAttachmentsText"").html());
        }
        else if (type == 10) {
            $(""#dialog-form"").html($(""#templatePicturesText"").html());
        }
        else if (type == 11) {
            $(""#dialog-form"").html($(""#templateProductAndVendorText"").html());
        }
        else if (type == 100) {
            $(""#dialog-form"").html($(""#templateCustomText"").html());
        }
        var spanText = $(element).find(""span"").text();
        var valueRequired = $($(element).find(""input[type='hidden']:not('.tbItemText')"")[1]).val();
        $(""#dialog-form"").find(""input[type='text']:not('.tbItemText')"").val(spanText);
        if (valueRequired == ""True"" || valueRequired == ""true"") {
            $(""#dialog-form .requreidBox"").prop(""checked"", ""checked"");
        }


        var input = $(""#templateValue"").html();
        $(element).find("".value"").each(function (index, element) {
            $(""#dialog-form .listboxItems"").append($(""<option/>"", { value: $(element).data('id'), text: $(element).val(), ""data-title"": $(element).val(), ""data-checked"": $(element).data('checked') }));
        });
        $(element).find("".id"").each(function (index, element) {
            $(""#dialog-form .listboxItemsId"").append($(""<option/>"", { value: $(element).data('id'), text: $(element).val(), ""data-title"": $(element).val(), ""data-checked"": $(element).data('checked') }));
        });

        dialog.dialog(""open"");
    }
</script>");
        }
    }
}
#pragma warning restore 1591
