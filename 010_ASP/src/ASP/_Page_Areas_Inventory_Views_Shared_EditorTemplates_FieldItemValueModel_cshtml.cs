namespace ASP
{
    using RequestorLicense;
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Security.Claims;
    using System.Text;
    using System.Transactions;
    using System.Web;
    using System.Web.Http;
    using System.Web.Configuration;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Xml.Serialization;
    using System.Web.Helpers;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using GlobalResources;
    using LocalResources;
    using Requestor;

    using System.Web.UI.WebControls;
    
    
    #line 1 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;
    
    #line default
    #line hidden
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    using HtmlHelper = System.Web.Mvc.HtmlHelper;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/Shared/EditorTemplates/FieldItemValueModel.cshtml")]
    public class _Page_Areas_Inventory_Views_Shared_EditorTemplates_FieldItemValueModel_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.FieldItemValueModel>
    {
        public string MakeAttachmentHyperlink(Requestor.Domain.Model.Entities.ConfigurationItemAttachment att)
        {
            var SizeFolder = "(" + ((att.ContentLength < 1024) ? att.ContentLength + "&nbsp;B" :
               (att.ContentLength < 1048576) ? (att.ContentLength / 1024) + "&nbsp;kB" :
               (att.ContentLength / 1048576) + "&nbsp;MB") + ")";
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format("<span id=\"{7}\" class=\"file\"><a href=\"{0}\" title=\"{1} ({2} B)\">{1}</a>&nbsp;<span class=\"size\">{3}</span><a href=\"{4}\" onclick=\"deleteAttachment({5})\">{6}</a></span>",
                 Url.Action("GetAttachment", new { controller = "ConfigurationItem", area = "Inventory", id = att.Id }),
                HttpUtility.HtmlEncode(att.RealFileName),
                att.ContentLength,
                SizeFolder,
                "javascript:void(0)",
                att.Id,
                GlobalResources.Global.Delete,
                "file" + att.Id

                ));
            return builder.ToString();
        }
        
        public _Page_Areas_Inventory_Views_Shared_EditorTemplates_FieldItemValueModel_cshtml()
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


WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 71), Tuple.Create("\"", 138)
, Tuple.Create(Tuple.Create("", 79), Tuple.Create("field-form", 79), true)
, Tuple.Create(Tuple.Create(" ", 89), Tuple.Create<System.Object, System.Int32>(Html.Raw(@Model.Required ? "form-required" : "")
, 90), false)
);

WriteLiteral(">\r\n");

            
            #line 3 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
    
            
            #line default
            #line hidden
            
            #line 3 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
      
        if (Model.Type == TypeEnum.ProductAndVendor)
        {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral(">");

            
            #line 7 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                 Write(LocalResources.Inventory.ConfigurationItem.New.Product);

            
            #line default
            #line hidden
WriteLiteral(" </div>\r\n");

            
            #line 8 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral(">");

            
            #line 11 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                 Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral(" </div>\r\n");

            
            #line 12 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    <div>\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("name", Tuple.Create(" name=\"", 469), Tuple.Create("\"", 532)
, Tuple.Create(Tuple.Create("", 476), Tuple.Create("FieldValues[", 476), true)
, Tuple.Create(Tuple.Create("", 488), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 488), false)
, Tuple.Create(Tuple.Create("", 506), Tuple.Create("].Items[", 506), true)
, Tuple.Create(Tuple.Create("", 514), Tuple.Create<System.Object, System.Int32>(Model.Index
, 514), false)
, Tuple.Create(Tuple.Create("", 526), Tuple.Create("].Type", 526), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 533), Tuple.Create("\"", 552)
, Tuple.Create(Tuple.Create("", 541), Tuple.Create<System.Object, System.Int32>(Model.Type
, 541), false)
);

WriteLiteral(" />\r\n");

            
            #line 14 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
        
            
            #line default
            #line hidden
            
            #line 14 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
         switch (Model.Type)
        {
            case TypeEnum.DateTime:

            
            #line default
            #line hidden
WriteLiteral("                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"datetime\"");

WriteAttribute("name", Tuple.Create(" name=\"", 726), Tuple.Create("\"", 789)
, Tuple.Create(Tuple.Create("", 733), Tuple.Create("FieldValues[", 733), true)
, Tuple.Create(Tuple.Create("", 745), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 745), false)
, Tuple.Create(Tuple.Create("", 763), Tuple.Create("].Items[", 763), true)
, Tuple.Create(Tuple.Create("", 771), Tuple.Create<System.Object, System.Int32>(Model.Index
, 771), false)
, Tuple.Create(Tuple.Create("", 783), Tuple.Create("].Date", 783), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 790), Tuple.Create("\"", 809)
, Tuple.Create(Tuple.Create("", 798), Tuple.Create<System.Object, System.Int32>(Model.Date
, 798), false)
);

WriteLiteral(" />\r\n");

            
            #line 17 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
           Write(Html.ValidationMessage("date" + Model.Id + "index" + ViewData["index"]));

            
            #line default
            #line hidden
WriteLiteral("                <script>\r\n                    $(document).ready(function () {\r\n                 " +
"       $(\".datetime\").datepicker();\r\n                    });\r\n                </s" +
"cript>\r\n");

            
            #line 23 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.Decimal:

            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"number\"");

WriteLiteral(" step=\"any\"");

WriteAttribute("name", Tuple.Create(" name=\"", 1221), Tuple.Create("\"", 1287)
, Tuple.Create(Tuple.Create("", 1228), Tuple.Create("FieldValues[", 1228), true)
, Tuple.Create(Tuple.Create("", 1240), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 1240), false)
, Tuple.Create(Tuple.Create("", 1258), Tuple.Create("].Items[", 1258), true)
, Tuple.Create(Tuple.Create("", 1266), Tuple.Create<System.Object, System.Int32>(Model.Index
, 1266), false)
, Tuple.Create(Tuple.Create("", 1278), Tuple.Create("].Decimal", 1278), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 1288), Tuple.Create("\"", 1310)
, Tuple.Create(Tuple.Create("", 1296), Tuple.Create<System.Object, System.Int32>(Model.Decimal
, 1296), false)
);

WriteLiteral(" />\r\n");

            
            #line 27 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
       Write(Html.ValidationMessage("decimal" + Model.Id + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 28 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.Checkbox:

            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"checkboxVal\"");

WriteAttribute("name", Tuple.Create(" name=\"", 1557), Tuple.Create("\"", 1620)
, Tuple.Create(Tuple.Create("", 1564), Tuple.Create("FieldValues[", 1564), true)
, Tuple.Create(Tuple.Create("", 1576), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 1576), false)
, Tuple.Create(Tuple.Create("", 1594), Tuple.Create("].Items[", 1594), true)
, Tuple.Create(Tuple.Create("", 1602), Tuple.Create<System.Object, System.Int32>(Model.Index
, 1602), false)
, Tuple.Create(Tuple.Create("", 1614), Tuple.Create("].Bool", 1614), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 1621), Tuple.Create("\"", 1702)
, Tuple.Create(Tuple.Create("", 1629), Tuple.Create<System.Object, System.Int32>(Model.Bool != null ? Model.Bool.ToString() : false.ToString()
, 1629), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" ");

            
            #line 30 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                             if (Model.Bool !=null && Model.Bool != false)
                            {

            
            #line default
            #line hidden
            
            #line 32 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                       Write(Html.Raw("checked='checked'"));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral(" onchange=\"SetValue(this);\" />\r\n");

            
            #line 35 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
       Write(Html.ValidationMessage("checkbox" + Model.Id + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 36 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.DropDown:

            
            #line default
            #line hidden
WriteLiteral("            <select");

WriteAttribute("name", Tuple.Create(" name=\"", 2051), Tuple.Create("\"", 2116)
, Tuple.Create(Tuple.Create("", 2058), Tuple.Create("FieldValues[", 2058), true)
, Tuple.Create(Tuple.Create("", 2070), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 2070), false)
, Tuple.Create(Tuple.Create("", 2088), Tuple.Create("].Items[", 2088), true)
, Tuple.Create(Tuple.Create("", 2096), Tuple.Create<System.Object, System.Int32>(Model.Index
, 2096), false)
, Tuple.Create(Tuple.Create("", 2108), Tuple.Create("].ItemId", 2108), true)
);

WriteLiteral(">\r\n");

            
            #line 38 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
             foreach (var p in Model.Items.OrderBy(or => or.Index))
            {

            
            #line default
            #line hidden
WriteLiteral("                    <option");

WriteAttribute("value", Tuple.Create(" value=\"", 2244), Tuple.Create("\"", 2262)
, Tuple.Create(Tuple.Create("", 2252), Tuple.Create<System.Object, System.Int32>(p.Id
, 2252), false)
);

WriteLiteral("\r\n                            ");

            
            #line 42 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                       Write(p.Id == Model.ItemId ? Html.Raw("selected='selected'") : null);

            
            #line default
            #line hidden
WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 44 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                   Write(p.Value);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </option>\r\n");

            
            #line 46 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            </select>\r\n");

            
            #line 48 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.Number:

            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"number\"");

WriteAttribute("name", Tuple.Create(" name=\"", 2607), Tuple.Create("\"", 2672)
, Tuple.Create(Tuple.Create("", 2614), Tuple.Create("FieldValues[", 2614), true)
, Tuple.Create(Tuple.Create("", 2626), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 2626), false)
, Tuple.Create(Tuple.Create("", 2644), Tuple.Create("].Items[", 2644), true)
, Tuple.Create(Tuple.Create("", 2652), Tuple.Create<System.Object, System.Int32>(Model.Index
, 2652), false)
, Tuple.Create(Tuple.Create("", 2664), Tuple.Create("].Number", 2664), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 2673), Tuple.Create("\"", 2694)
, Tuple.Create(Tuple.Create("", 2681), Tuple.Create<System.Object, System.Int32>(Model.Number
, 2681), false)
);

WriteLiteral(" />\r\n");

            
            #line 51 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
       Write(Html.ValidationMessage("number" + Model.Id + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 52 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.Text:

            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"text\"");

WriteAttribute("name", Tuple.Create(" name=\"", 2914), Tuple.Create("\"", 2977)
, Tuple.Create(Tuple.Create("", 2921), Tuple.Create("FieldValues[", 2921), true)
, Tuple.Create(Tuple.Create("", 2933), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 2933), false)
, Tuple.Create(Tuple.Create("", 2951), Tuple.Create("].Items[", 2951), true)
, Tuple.Create(Tuple.Create("", 2959), Tuple.Create<System.Object, System.Int32>(Model.Index
, 2959), false)
, Tuple.Create(Tuple.Create("", 2971), Tuple.Create("].Text", 2971), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 2978), Tuple.Create("\"", 2997)
, Tuple.Create(Tuple.Create("", 2986), Tuple.Create<System.Object, System.Int32>(Model.Text
, 2986), false)
);

WriteLiteral(" />\r\n");

            
            #line 55 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
       Write(Html.ValidationMessage("text" + Model.Id + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 56 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.Textarea:

            
            #line default
            #line hidden
WriteLiteral("            <textarea");

WriteAttribute("name", Tuple.Create(" name=\"", 3210), Tuple.Create("\"", 3273)
, Tuple.Create(Tuple.Create("", 3217), Tuple.Create("FieldValues[", 3217), true)
, Tuple.Create(Tuple.Create("", 3229), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 3229), false)
, Tuple.Create(Tuple.Create("", 3247), Tuple.Create("].Items[", 3247), true)
, Tuple.Create(Tuple.Create("", 3255), Tuple.Create<System.Object, System.Int32>(Model.Index
, 3255), false)
, Tuple.Create(Tuple.Create("", 3267), Tuple.Create("].Text", 3267), true)
);

WriteLiteral(">");

            
            #line 58 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                                                                                   Write(Model.Text);

            
            #line default
            #line hidden
WriteLiteral("</textarea>\r\n");

            
            #line 59 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
       Write(Html.ValidationMessage("text" + Model.Id + "index" + ViewData["index"]));

            
            #line default
            #line hidden
            
            #line 60 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.ProductAndVendor:

            
            #line default
            #line hidden
WriteLiteral("            <select");

WriteAttribute("name", Tuple.Create(" name=\"", 3512), Tuple.Create("\"", 3577)
, Tuple.Create(Tuple.Create("", 3519), Tuple.Create("FieldValues[", 3519), true)
, Tuple.Create(Tuple.Create("", 3531), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 3531), false)
, Tuple.Create(Tuple.Create("", 3549), Tuple.Create("].Items[", 3549), true)
, Tuple.Create(Tuple.Create("", 3557), Tuple.Create<System.Object, System.Int32>(Model.Index
, 3557), false)
, Tuple.Create(Tuple.Create("", 3569), Tuple.Create("].ItemId", 3569), true)
);

WriteLiteral(" class=\"searchableProduct\"");

WriteLiteral(" style=\"min-width:150px;\"");

WriteLiteral(">\r\n");

            
            #line 62 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
             foreach (var p in Model.ProductsForEdit)
            {

            
            #line default
            #line hidden
WriteLiteral("                    <option");

WriteAttribute("value", Tuple.Create(" value=\"", 3742), Tuple.Create("\"", 3760)
, Tuple.Create(Tuple.Create("", 3750), Tuple.Create<System.Object, System.Int32>(p.Id
, 3750), false)
);

WriteLiteral("\r\n                            ");

            
            #line 66 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                       Write(p.Id == Model.ItemId ? Html.Raw("selected='selected'") : null);

            
            #line default
            #line hidden
WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 68 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                   Write(p.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </option>\r\n");

            
            #line 70 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            </select>\r\n");

            
            #line 72 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;

            case TypeEnum.Attachments:

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"configuration-item-attachments\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"");

WriteLiteral("javascript:void(0);\"");

WriteLiteral(">");

            
            #line 77 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                                     Write(GlobalResources.Global.AttachFiles);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n                    </div>\r\n                </div>\r\n            </div>\r" +
"\n            <div");

WriteLiteral(" class=\"image-line-knowledgebase\"");

WriteLiteral(">\r\n");

            
            #line 85 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                if (Model.Attachments != null)
                {
                    foreach (var att in Model.Attachments)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 4714), Tuple.Create("\"", 4749)
, Tuple.Create(Tuple.Create("", 4719), Tuple.Create("attachment-guid", 4719), true)
, Tuple.Create(Tuple.Create("", 4734), Tuple.Create<System.Object, System.Int32>(att.FileName
, 4734), false)
);

WriteLiteral(" class=\"panel-image\"");

WriteLiteral(">\r\n                            <span");

WriteAttribute("id", Tuple.Create(" id=\"", 4806), Tuple.Create("\"", 4841)
, Tuple.Create(Tuple.Create("", 4811), Tuple.Create("attachment-guid", 4811), true)
, Tuple.Create(Tuple.Create("", 4826), Tuple.Create<System.Object, System.Int32>(att.FileName
, 4826), false)
);

WriteLiteral(" class=\"ticket-message-file\"");

WriteLiteral(">");

            
            #line 88 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                                                                      Write(Html.Raw(MakeAttachmentHyperlink(att)));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                        </div>\r\n");

            
            #line 90 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                    }
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

WriteLiteral("            <script>\r\n                $(document).ready(function () {\r\n                " +
"    LoadPlupload();\r\n                });\r\n            </script>\r\n");

            
            #line 98 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;
            case TypeEnum.Pictures:

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"configuration-item-attachments\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"containerAttachmentsPicture\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" id=\"pickfilespicture\"");

WriteLiteral(" href=\"");

WriteLiteral("javascript:void(0);\"");

WriteLiteral(">");

            
            #line 103 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                                            Write(GlobalResources.Global.AttachFiles);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"filelistpicture\"");

WriteLiteral(">\r\n                    </div>\r\n                </div>\r\n            </div>" +
"\r\n            <div");

WriteLiteral(" class=\"image-line-knowledgebase\"");

WriteLiteral(">\r\n");

            
            #line 111 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                if (Model.Attachments != null)
                {
                    foreach (var att in Model.Attachments)
                    {

            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 5929), Tuple.Create("\"", 5964)
, Tuple.Create(Tuple.Create("", 5934), Tuple.Create("attachment-guid", 5934), true)
, Tuple.Create(Tuple.Create("", 5949), Tuple.Create<System.Object, System.Int32>(att.FileName
, 5949), false)
);

WriteLiteral(" class=\"panel-image\"");

WriteLiteral(">\r\n                        <div>\r\n");

WriteLiteral("                            ");

            
            #line 114 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                       Write(Html.Raw(MakeAttachmentHyperlink(att)));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 6146), Tuple.Create("\"", 6259)
, Tuple.Create(Tuple.Create("", 6153), Tuple.Create<System.Object, System.Int32>(Url.Action("GetAttachmentImage", new{controller = "ConfigurationItem",area = "Inventory",id = att.Id})
, 6153), false)
);

WriteLiteral(" class=\"fancybox-image\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 6288), Tuple.Create("\"", 6411)
, Tuple.Create(Tuple.Create("", 6294), Tuple.Create<System.Object, System.Int32>(Url.Action("GetAttachmentImageThumbnail", new{controller = "ConfigurationItem",area = "Inventory",id = att.Id})
, 6294), false)
);

WriteLiteral(" alt=\"\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6419), Tuple.Create("\"", 6463)
, Tuple.Create(Tuple.Create("", 6427), Tuple.Create<System.Object, System.Int32>(att.FileName
, 6427), false)
, Tuple.Create(Tuple.Create(" ", 6440), Tuple.Create("(", 6441), true)
, Tuple.Create(Tuple.Create("", 6442), Tuple.Create<System.Object, System.Int32>(att.ContentLength
, 6442), false)
, Tuple.Create(Tuple.Create(" ", 6460), Tuple.Create("B)", 6461), true)
);

WriteLiteral(" class=\"image\"");

WriteLiteral(" /></a>\r\n                    </div>\r\n");

            
            #line 116 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                    }
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

WriteLiteral("            <script>\r\n                $(document).ready(function () {\r\n                " +
"    LoadPicturePlupload();\r\n                });\r\n            </script>\r\n");

            
            #line 125 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"

                break;

            default:

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("UNKNOWN");

WriteLiteral("\r\n");

            
            #line 128 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                break;
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n");

            
            #line 134 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
     if (Model.Type == TypeEnum.ProductAndVendor)
    {

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"field-form\"");

WriteLiteral(">\r\n        <div>\r\n            <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral(">");

            
            #line 137 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                              Write(LocalResources.Inventory.ConfigurationItem.New.Vendor);

            
            #line default
            #line hidden
WriteLiteral(" </div>\r\n            <select");

WriteLiteral(" id=\"vendors\"");

WriteAttribute("name", Tuple.Create(" name=\"", 7159), Tuple.Create("\"", 7226)
, Tuple.Create(Tuple.Create("", 7166), Tuple.Create("FieldValues[", 7166), true)
, Tuple.Create(Tuple.Create("", 7178), Tuple.Create<System.Object, System.Int32>(ViewData["index"]
, 7178), false)
, Tuple.Create(Tuple.Create("", 7196), Tuple.Create("].Items[", 7196), true)
, Tuple.Create(Tuple.Create("", 7204), Tuple.Create<System.Object, System.Int32>(Model.Index
, 7204), false)
, Tuple.Create(Tuple.Create("", 7216), Tuple.Create("].VendorId", 7216), true)
);

WriteLiteral(" class=\"searchableVendor\"");

WriteLiteral(" style=\"min-width:150px;\"");

WriteLiteral("></select>\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <script>\r\n        $(document).ready(function () {\r\n            $(\".searchableP" +
"roduct\").select2().on(\"change\", function (e) {\r\n                LoadVendors(-1);" +
"\r\n            });\r\n            $(\".searchableProduct\").val(\'");

            
            #line 147 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                    Write(Model.ItemId);

            
            #line default
            #line hidden
WriteLiteral("\').trigger(\"change\");\r\n            LoadVendors(");

            
            #line 148 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                   Write(Model.VendorId.Value);

            
            #line default
            #line hidden
WriteLiteral(");\r\n            if ($(\".searchableVendor\").data(\'select2\')) { $(\".searchableVen" +
"dor\").select2(\'destroy\') };\r\n            $(\".searchableVendor\").select2();\r\n   " +
"     });\r\n</script>\r\n");

            
            #line 153 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n<script>\r\n    $(document).ready(function () {\r\n        /* Fancybox */\r\n      " +
"  $(\"a.fancybox-image\").fancybox({\r\n            \"type\": \"image\",\r\n            tpl" +
": {\r\n                closeBtn: \'<a title=\"");

            
            #line 161 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                    Write(GlobalResources.Global.Close);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"fancybox-item fancybox-close\" href=\"javascript:;\"></a>\',\r\n       " +
"         next: \'<a title=\"");

            
            #line 162 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                  Write(GlobalResources.Global.Next);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"fancybox-nav fancybox-next\" href=\"javascript:;\"><span></span></a>\',\r\n " +
"               prev: \'<a title=\"");

            
            #line 163 "..\..\Areas\Inventory\Views\Shared\EditorTemplates\FieldItemValueModel.cshtml"
                                  Write(GlobalResources.Global.Previous);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"fancybox-nav fancybox-prev\" href=\"javascript:;\"><span></span></a>\',\r\n   " +
"         },\r\n        });\r\n    });\r\n\r\n    function deleteAttachment(id) {\r\n     " +
"   $.post(\r\n        RQ_URL + \'/Inventory/ConfigurationItem/DeleteAttachment\',\r\n    " +
"    {\r\n            id: id,\r\n        },\r\n        function (data) {\r\n            if" +
" (data) {\r\n                $(\"#file\" + id).parent().parent().css(\"display\", \"none" +
"\");\r\n            }\r\n        },\r\n        \"json\"\r\n        )\r\n");

WriteLiteral("        .fail(function (error) { alert(error.responseText); })\r\n        .done" +
"(function () { //OnAjaxComplete();\r\n        });\r\n    }\r\n</script>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
