namespace ASP
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Ajax;
    using Vendors = LocalResources.Inventory.Vendors;
    
    #line 3 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    using GlobalResources;
    
    #line hidden
    
    #line 4 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    using LocalResources;
    
    #line hidden
    
    #line 5 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line hidden
    
    #line 6 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    
    #line hidden
    
    #line 7 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    using RequestorWebMVC;
    
    #line hidden
    
    #line 8 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;
    
    #line hidden
    
    #line 9 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    using RequestorWebMVC.Models;
    
    #line hidden
    
    #line 10 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    
    #line hidden
    
    #line 11 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    
    #line hidden
    
    #line 12 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
    
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/Vendors/_Vendor.cshtml")]
    public class _Page_Areas_Inventory_Views_Vendors__Vendor_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.VendorModel>
    {
        public _Page_Areas_Inventory_Views_Vendors__Vendor_cshtml()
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
            
            #line 10 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<table");

WriteLiteral(" class=\"body-form fill-last-column\"");

WriteLiteral(">\r\n    <tr>\r\n        <th>");

            
            #line 15 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.VendorName);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 17 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextBoxFor(m => m.Name, new { size = "50", style = "font-size: 18px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <strong>");

            
            #line 18 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
               Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 21 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.ContactPerson);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 23 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextBoxFor(m => m.ContactPerson, new { size = "50", style = "font-size: 18px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <strong>");

            
            #line 24 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
               Write(Html.ValidationMessageFor(m => m.ContactPerson));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n        </td>\r\n    </tr>\r\n    <tr><td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral("><h4>");

            
            #line 26 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                      Write(Vendors.Index.Contact);

            
            #line default
            #line hidden
WriteLiteral("</h4></td></tr>\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 28 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                              Write(Vendors.Index.Phone);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n            <div");

WriteLiteral(" id=\"divPhones\"");

WriteLiteral(" class=\"one-needed left\"");

WriteLiteral(">\r\n");

            
            #line 30 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                 for (int i = 0; i < Model.PhoneList.Count(); i++)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"text-with-hiding-buttons\"");

WriteLiteral(">\r\n                        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"PhoneList.Index\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1233), Tuple.Create("\"", 1243)
, Tuple.Create(Tuple.Create("", 1241), Tuple.Create<System.Object, System.Int32>(i
, 1241), false)
);

WriteLiteral(" /> ");

WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 32 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                   Write(Html.TextBoxFor(m => m.PhoneList[i], new { size = "20" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <span");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" class=\"hiddenButton remove\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">\r\n                                <img");

WriteAttribute("src", Tuple.Create(" src=\"", 1544), Tuple.Create("\"", 1586)
            
            #line 34 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
, Tuple.Create(Tuple.Create("", 1550), Tuple.Create<System.Object, System.Int32>(Url.Content("~/img/icon-cross.png")
, 1550), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 1587), Tuple.Create("\"", 1623)
            
            #line 34 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
         , Tuple.Create(Tuple.Create("", 1593), Tuple.Create<System.Object, System.Int32>(Global.Delete
, 1593), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 1624), Tuple.Create("\"", 1662)
            
            #line 34 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                      , Tuple.Create(Tuple.Create("", 1632), Tuple.Create<System.Object, System.Int32>(Global.Delete
, 1632), false)
);

WriteLiteral(" />\r\n                            </a>\r\n                        </span>\r\n                    " +
"</div>\r\n");

            
            #line 38 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n            <a");

WriteLiteral(" id=\"aAddPhone\"");

WriteLiteral(" class=\"addlink inline\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 40 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                                               Write(Vendors.Index.Add);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n            <input");

WriteLiteral(" id=\"hiddenPhonesNextIndex\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1990), Tuple.Create("\"", 2020)
            
            #line 41 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                           , Tuple.Create(Tuple.Create("", 1998), Tuple.Create<System.Object, System.Int32>(Model.PhoneList.Count
, 1998), false)
);

WriteLiteral(" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 45 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                              Write(Vendors.Index.Email);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n            <div");

WriteLiteral(" id=\"divEmails\"");

WriteLiteral(" class=\"one-needed left\"");

WriteLiteral(">\r\n");

            
            #line 47 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                 for (int i = 0; i < Model.EmailList.Count(); i++)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"text-with-hiding-buttons\"");

WriteLiteral(">\r\n                        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"EmailList.Index\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2433), Tuple.Create("\"", 2443)
, Tuple.Create(Tuple.Create("", 2441), Tuple.Create<System.Object, System.Int32>(i
, 2441), false)
);

WriteLiteral(" /> ");

WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 49 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                   Write(Html.TextBoxFor(m => m.EmailList[i], new { maxlength = "128", size = "50" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <span");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" class=\"hiddenButton remove\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">\r\n                                <img");

WriteAttribute("src", Tuple.Create(" src=\"", 2758), Tuple.Create("\"", 2800)
            
            #line 51 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
, Tuple.Create(Tuple.Create("", 2764), Tuple.Create<System.Object, System.Int32>(Url.Content("~/img/icon-cross.png")
, 2764), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 2801), Tuple.Create("\"", 2837)
            
            #line 51 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
         , Tuple.Create(Tuple.Create("", 2807), Tuple.Create<System.Object, System.Int32>(Global.Delete
, 2807), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 2838), Tuple.Create("\"", 2876)
            
            #line 51 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                      , Tuple.Create(Tuple.Create("", 2846), Tuple.Create<System.Object, System.Int32>(Global.Delete
, 2846), false)
);

WriteLiteral(" />\r\n                            </a>\r\n                        </span>\r\n                    " +
"</div>\r\n");

            
            #line 55 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n            <a");

WriteLiteral(" id=\"aAddEmail\"");

WriteLiteral(" class=\"addlink inline\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 57 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                                            Write(Vendors.Index.Add);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n            <input");

WriteLiteral(" id=\"hiddenEmailsNextIndex\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3204), Tuple.Create("\"", 3234)
            
            #line 58 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                        , Tuple.Create(Tuple.Create("", 3212), Tuple.Create<System.Object, System.Int32>(Model.EmailList.Count
, 3212), false)
);

WriteLiteral(" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 61 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.WWW);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 63 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextBoxFor(m => m.Web, new { size = "50", maxlength = "256" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr><td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral("><h4>Adresa</h4></td></tr>\r\n    <tr>\r\n        <th>");

            
            #line 66 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.StreetAndHouseNumber);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 68 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextBoxFor(m => m.StreetNo, new { size = "50", maxlength = "256" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 71 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.City);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 73 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextBoxFor(m => m.City, new { size = "50", maxlength = "256" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 76 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.ZipCode);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 78 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextBoxFor(m => m.PostalCode, new { size = "16", maxlength = "16" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 81 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Vendors.Index.Country);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 83 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.DisplayFor(m => m.CountryCode, "Countries"));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr><td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral("><h4>");

            
            #line 86 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                      Write(Vendors.Index.Other);

            
            #line default
            #line hidden
WriteLiteral("</h4></td></tr>\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 88 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                              Write(Vendors.Index.Description);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 90 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
       Write(Html.TextAreaFor(m => m.Description, new { style = "width: 460px; height: 70px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n</table>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#divPhones\").on(\'click\', \'a.rem" +
"ove\', function () {\r\n            $(this).closest(\'div.text-with-hiding-buttons" +
"\').remove();\r\n        });\r\n\r\n        $(\'#aAddPhone\').click(function () {\r\n\r\n   " +
"         var hiddenPhonesNextIndex = $(\'#hiddenPhonesNextIndex\');\r\n            va" +
"r index = parseInt(hiddenPhonesNextIndex.val());\r\n\r\n            var html = \'<div c" +
"lass=\"text-with-hiding-buttons\">\' +\r\n                       \'    <input type=\"h" +
"idden\" name=\"PhoneList.Index\" value=\"\' + index + \'\" />\' +\r\n                 " +
"      \'    <input data-val=\"true\" data-val-length-max=\"20\" maxlength=\"20\" name=\"" +
"PhoneList[\' + index + \']\" type=\"text\" class=\"valid\"/>\' +\r\n                 " +
"      \'    <span class=\"nowrap\">\' +\r\n                       \'        <a class=" +
"\"hiddenButton remove\" href=\"javascript:void(0);\">\' +\r\n                       \'" +
"            <img src=\"");

            
            #line 117 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
Write(Url.Content("~/img/icon-cross.png"));

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 117 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                                             Write(Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 117 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                                                                        Write(Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\" />\' +\r\n                       \'        </a>\' +\r\n                       \'  " +
"  </span>\' +\r\n                       \'</div>\';\r\n\r\n            $(\'#divPhones\').appe" +
"nd(html);\r\n            hiddenPhonesNextIndex.val(index + 1);\r\n        });\r\n\r\n   " +
"     $(\"#divEmails\").on(\'click\', \'a.remove\', function () {\r\n            $(this)." +
"closest(\'div.text-with-hiding-buttons\').remove();\r\n        });\r\n\r\n        $(\'#aA" +
"ddEmail\').click(function () {\r\n\r\n            var hiddenEmailsNextIndex = $(\'#hidd" +
"enEmailsNextIndex\');\r\n            var index = parseInt(hiddenEmailsNextIndex.val()" +
");\r\n\r\n            var html = \'<div class=\"text-with-hiding-buttons\">\' +\r\n      " +
"                 \'    <input type=\"hidden\" name=\"EmailList.Index\" value=\"\' + inde" +
"x + \'\" />\' +\r\n                       \'    <input data-val=\"true\" data-val-length" +
"-max=\"128\" maxlength=\"128\" size=\"50\" name=\"EmailList[\' + index + \']\" type=\"text" +
"\" class=\"valid\"/>\' +\r\n                       \'    <span class=\"nowrap\">\' +\r\n     " +
"                  \'        <a class=\"hiddenButton remove\" href=\"javascript:void(" +
"0);\">\' +\r\n                       \'            <img src=\"");

            
            #line 144 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
Write(Url.Content("~/img/icon-cross.png"));

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 144 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                                             Write(Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 144 "..\..\Areas\Inventory\Views\Vendors\_Vendor.cshtml"
                                                                                                        Write(Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\" />\' +\r\n                       \'        </a>\' +\r\n                       \'  " +
"  </span>\' +\r\n                       \'</div>\';\r\n\r\n            $(\'#divEmails\').app" +
"end(html);\r\n            hiddenEmailsNextIndex.val(index + 1);\r\n        });\r\n\r\n  " +
"  });\r\n</script>");
        }
    }
}
#pragma warning restore 1591
