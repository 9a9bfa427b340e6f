#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using MvcSiteMapProvider.Web.Html;
    using Requestor.Application.Security;
    using RequestorWebMVC;
    using RequestorWebMVC.App_Start;
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    #line 1 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;
    
    #line default
    #line hidden
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Trirand.Web.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/ConfigurationItem/Edit.cshtml")]
    public class _Page_Areas_Inventory_Views_ConfigurationItem_Edit_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ConfigurationItemModel>
    {
        public _Page_Areas_Inventory_Views_ConfigurationItem_Edit_cshtml()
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
            
            #line 4 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
 
    ViewBag.Title = LocalResources.Inventory.InventoryAdministration.Index.Title;
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden

DefineSection("head", () => {

WriteLiteral("\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 304), Tuple.Create("\"", 371)
             , Tuple.Create(Tuple.Create("", 311), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/Inventory/Inventory.css?ver=" + ver)
            
            #line 9 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
                                                                                   , 311), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 421), Tuple.Create("\"", 489)
             , Tuple.Create(Tuple.Create("", 427), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/Inventory/functions-InventoryTree.js")
            
            #line 10 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
                                                                            , 427), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <!-- Add fancyBox -->\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 578), Tuple.Create("\"", 638)
             , Tuple.Create(Tuple.Create("", 585), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.fancybox.css?v=2.1.5")
            
            #line 12 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
                                                                  , 585), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" media=\"screen\"");

WriteLiteral(" />\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 709), Tuple.Create("\"", 772)
             , Tuple.Create(Tuple.Create("", 715), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.fancybox.pack.js?v=2.1.5")
            
            #line 13 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
                                                                                  , 715), false)
);

WriteLiteral("></script>\r\n");


});


            
            #line 17 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
 using (Html.BeginForm("Edit", "ConfigurationItem", FormMethod.Post, new { enctype = "multipart/form-data", id = "formNewInventory" }))
{

            
            #line default
            #line hidden
WriteLiteral(@"    <section class=""block"">
        <div class=""block-body"">
            <h2>");


            
            #line 20 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
           Write(LocalResources.Inventory.ConfigurationItem.Edit.Title);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

WriteLiteral("            ");

            
            #line 22 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
            Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 23 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
            Write(Html.Partial("_ConfigurationItem", Model));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        </div>\r\n    </section>\r\n");

WriteLiteral("    <input");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1226), Tuple.Create("\"", 1262)
            
            #line 29 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
, Tuple.Create(Tuple.Create("", 1234), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Save
            
            #line default
            #line hidden
, 1234), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n");


            
            #line 30 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
Write(Html.ActionLink(GlobalResources.Global.Back, "Index", null, new { @class = "button-blue" }));

            
            #line default
            #line hidden
            
            #line 31 "..\..\Areas\Inventory\Views\ConfigurationItem\Edit.cshtml"
                                                                                                  
}


            
            #line default
            #line hidden
WriteLiteral("<script>\r\n    function LoadVendors(idVendor) {\r\n        $(\"#vendors\").empty();\r\n        $(\"#vendors\").select2();\r\n        if ($(\".searchableProduct\").val() != -1 && $(\".searchableProduct\").val() != null) {\r\n            var id = $(\".searchableProduct\").val();\r\n            $.post(\r\n            RQ_URL + \'/Inventory/ConfigurationItem/LoadVendors\',\r\n            {\r\n                id: id,\r\n            },\r\n            function (data) {\r\n                for (var i = 0; i < data.length; i++) {\r\n                    $(\'#vendors\').append($(\'<option>\', { value: data[i].Value, text: data[i].Text }));\r\n                }\r\n                $(\"#vendors\").val(idVendor).trigger(\"change\");\r\n            },\r\n            \"json\"\r\n            )\r\n            .fail(function (error) { alert(error.responseText); })\r\n            .done(function () { //OnAjaxComplete();\r\n            });\r\n        }\r\n    }\r\n\r\n    var filesUploaded = false;\r\n    var filesUploadedPictures = false;\r\n    var uploader, pictureUpload;\r\n    $(function () {\r\n        $(\".datetime\").datepicker();\r\n\r\n        $(\"#formNewInventory\").submit(function () {\r\n            if ($(this).valid()) {\r\n                $(\":submit\", this).attr(\"disabled\", \"disabled\");\r\n                $(\'#pickfiles\').css({ visibility: \"hidden\" });\r\n                $(\'#pickfilespicture\').css({ visibility: \"hidden\" });\r\n                //$(\'#hiddenMessage\').val(window.tinyMCE.get(\'tbMessage\').getContent());\r\n                OnAjaxBegin(Localization_SendingPleaseWait);\r\n\r\n                if (uploader != undefined) {\r\n                    if (uploader.files.length > 0) {\r\n                        $(\'div[id^=\"divFile\"] a\').hide(); //");
WriteLiteral(@"
                        if (!filesUploaded) {
                            uploader.start();
                            return false; //");
WriteLiteral(@"
                        }
                    }
                }

                if (pictureUpload != undefined) {
                    if (pictureUpload.files.length > 0) {
                        $('div[id^=""divFile""] a').hide(); //");
WriteLiteral(@"
                        if (!filesUploadedPictures) {
                            pictureUpload.start();
                            return false; //");
WriteLiteral(@"
                        }
                    }
                }
            }
            else {
                return false; //");
WriteLiteral("\r\n            }\r\n        });\r\n    });\r\n</script>\r\n");


        }
    }
}
#pragma warning restore 1591
