#pragma warning disable 1591

namespace ASP
{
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
    using RequestorWebMVC.Models;
    
    #line 1 "Views\ManageShowForService\Index.cshtml"
    using Requestor.Application.Interfaces;
    
    #line 2 "Views\ManageShowForService\Index.cshtml"
    
    #line 3 "Views\ManageShowForService\Index.cshtml"
    
    #line 4 "Views\ManageShowForService\Index.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line 5 "Views\ManageShowForService\Index.cshtml"
    using Trirand.Web.Mvc;
    
    #line 6 "Views\ManageShowForService\Index.cshtml"
    using RequestorWebMVC;
    
    #line 7 "Views\ManageShowForService\Index.cshtml"
    
    #line default
    #line hidden
    using Requestor.Domain.Enumerations;
    using RequestorWebMVC.Models.Extensions;
    using Trirand.Web.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/ManageShowForService/Index.cshtml")]
    public class _Page_Views_ManageShowForService_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ManageShowForServiceModels>
    {
        public _Page_Views_ManageShowForService_Index_cshtml()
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
            
            #line 9 "Views\ManageShowForService\Index.cshtml"
  
    ViewBag.Title = LocalResources.ManageShowForService.Index.ViewOnTheService;

    


            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 14 "Views\ManageShowForService\Index.cshtml"
 using (Ajax.BeginForm("SaveServiceRelationship", new { }, new AjaxOptions { HttpMethod = "POST", OnBegin = "return validateData();", OnComplete = "dataWasSaved();", OnSuccess = "resultAnswer(data);", OnFailure = "fail();"  }))
{

            
            #line default
            #line hidden
WriteLiteral("<section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"block-body gray-box\"");

WriteLiteral(">\r\n        <h2>");

            
            #line 18 "Views\ManageShowForService\Index.cshtml"
       Write(LocalResources.ManageShowForService.Index.ViewOnTheService);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <div");

WriteLiteral(" class=\"field-form\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" style=\"float:right\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" name=\"Preview\"");

WriteLiteral(" value=\"preview\"");

WriteLiteral(" onclick=\"showPreview()\"");

WriteLiteral(">");

            
            #line 21 "Views\ManageShowForService\Index.cshtml"
                                                                                                             Write(GlobalResources.Global.Preview);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral("><label><input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" checked=\"checked\"");

WriteLiteral(" id=\"Services\"");

WriteLiteral(" name=\"CategoryOrService\"");

WriteLiteral(" value=\"1\"");

WriteLiteral(" />");

            
            #line 23 "Views\ManageShowForService\Index.cshtml"
                                                                                                                                                                                  Write(GlobalResources.Global.Service);

            
            #line default
            #line hidden
WriteLiteral(" </label> </div>\r\n            <div");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                ");

            
            #line 25 "Views\ManageShowForService\Index.cshtml"
           Write(Html.DropDownServiceTreeFor(m => m.SelectedService, Model.Services, new { @class = "searchable", style = "min-width:180px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");


            
            #line 27 "Views\ManageShowForService\Index.cshtml"
            if (Model.Categories.Any())
            {

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"field-form-label\"");

WriteLiteral("><label><input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" id=\"Categories\"");

WriteLiteral(" name=\"CategoryOrService\"");

WriteLiteral(" value=\"2\"");

WriteLiteral(" />Kategorie </label> </div>\r\n");

WriteLiteral("                <div");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                    ");

            
            #line 30 "Views\ManageShowForService\Index.cshtml"
               Write(Html.DropDownListFor(m => m.SelectedCategory, Model.Categories, new { id = "SelectedCategory", @class = "searchable", style = "min-width:180px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteLiteral(" id=\"categoryItem\"");

WriteLiteral(">\r\n\r\n                </div>\r\n");


            
            #line 36 "Views\ManageShowForService\Index.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n        <div");

WriteLiteral(" id=\"ServiceRelationship\"");

WriteLiteral(">\r\n        </div>\r\n    </div>\r\n</section>\r\n");


            
            #line 43 "Views\ManageShowForService\Index.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("<div");

WriteLiteral(" id=\"dialog-form\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1835), Tuple.Create("\"", 1903)
            
            #line 44 "Views\ManageShowForService\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1843), Tuple.Create<System.Object, System.Int32>(LocalResources.ManageShowForService.Index.DoNotForgetToSave
            
            #line default
            #line hidden
, 1843), false)
);

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 45 "Views\ManageShowForService\Index.cshtml"
Write(LocalResources.ManageShowForService.Index.DoYouWantToLeave);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-preview\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2004), Tuple.Create("\"", 2043)
            
            #line 47 "Views\ManageShowForService\Index.cshtml"
, Tuple.Create(Tuple.Create("", 2012), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Preview
            
            #line default
            #line hidden
, 2012), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"preview-content\"");

WriteLiteral(">\r\n\r\n    </div>\r\n</div>\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var alertSave = false;\r\n    var serviceId;\r\n    var categoryId;\r\n    var categoryItemId;\r\n    $(doc" +
"ument).ready(function () {\r\n        serviceId = $(\"#SelectedService\").val();\r\n   " +
"     reloadServiceData();\r\n\r\n        $(\"#dialog-form\").dialog({\r\n            auto" +
"Open: false,\r\n            width: 450,\r\n            modal: true,\r\n            buttons:" +
" {\r\n                \"");

            
            #line 62 "Views\ManageShowForService\Index.cshtml"
                  Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                    $(""#dialog-form"").dialog(""close"");
                    serviceId = $(""#SelectedService"").val();
                    $(""#ServiceRelationship"").empty();
                    $(""#ServiceRelationship"").html('<div class=""loading-32""></div>');
                    alertSave = false;
                    if ($(""#Categories"").is("":checked"") && ($(""#SelectedCategoryItem"").length == 0 || $(""#SelectedCategory"").val() != categoryId)) {
                        reloadCategoryItems();
                    } else {
                        reloadServiceData();
                    }
                },
                """);

            
            #line 67 "Views\ManageShowForService\Index.cshtml"
                  Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                    $(\"#SelectedService\").val(serviceId).t" +
"rigger(\"change\");\r\n                    $(\"#dialog-form\").dialog(\"close\");\r\n          " +
"      }\r\n            },\r\n        });\r\n\r\n        $(\"#dialog-preview\").dialog({\r\n    " +
"        autoOpen: false,\r\n            width: 600,\r\n            modal: true,\r\n         " +
"   buttons: {\r\n                \"");

            
            #line 77 "Views\ManageShowForService\Index.cshtml"
                  Write(Html.Raw(GlobalResources.Global.Close));

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                    $(\"#dialog-preview\").dialog(\"close\");\r\n   " +
"             }\r\n            },\r\n        });\r\n\r\n        $(\"body\").on(\"change\", \"#Servi" +
"ces\", function () {\r\n            $(\"#categoryItem\").empty();\r\n            reloadS" +
"erviceData();\r\n        });\r\n\r\n        $(\"body\").on(\"change\", \"#Categories\", function" +
" () {\r\n            reloadCategoryItems();\r\n        });\r\n\r\n        $(\"#SelectedCateg" +
"ory\").on(\"change\", function () {\r\n            if ($(\"#Categories\").is(\":checked\")) {" +
"\r\n                reloadCategoryItems();\r\n            }\r\n        });\r\n\r\n\r\n       " +
" $(\"body\").on(\"change\", \"#SelectedCategoryItem\", function () {\r\n            reloadS" +
"erviceData();\r\n        });\r\n\r\n        $(\"#SelectedService\").on(\"change\", function ()" +
" {\r\n            if ($(\"#Services\").is(\":checked\")) {\r\n                reloadServiceDat" +
"a();\r\n            }\r\n        }).on(\"select\", function () {\r\n            serviceId = $(\"" +
"#SelectedService\").val();\r\n        })\r\n    });\r\n\r\n    function fail() {\r\n        " +
"ShowError(\'");

            
            #line 116 "Views\ManageShowForService\Index.cshtml"
               Write(Html.Raw(LocalResources.ManageShowForService.Index.AnErrorHasOccurred));

            
            #line default
            #line hidden
WriteLiteral(@"');
        $(""#dialog-preview"").dialog(""close"");
    }

    function resultAnswer(data)
    {
        if (data == ""Ok"") {
            ShowSuccess('");

            
            #line 122 "Views\ManageShowForService\Index.cshtml"
                    Write(Html.Raw(LocalResources.ManageShowForService.Index.SettingsWasChanged));

            
            #line default
            #line hidden
WriteLiteral(@"');
        }
        else if (data == ""Error"") {
            ShowError('");

            
            #line 125 "Views\ManageShowForService\Index.cshtml"
                 Write(Html.Raw(LocalResources.ManageShowForService.Index.AnErrorHasOccurred));

            
            #line default
            #line hidden
WriteLiteral(@"');
            $(""#dialog-preview"").dialog(""close"");
        }
        else {
            $(""#preview-content"").html(data);
        }
    }

    function reloadCategoryItems() {
        if (alertSave) {
            $(""#dialog-form"").dialog('open');
        }
        else {
            categoryId = $(""#SelectedCategory"").val();
            $(""#categoryItem"").empty();
            $(""#categoryItem"").html('<div class=""loading-32""></div>');
            $(""#categoryItem"").load(RQ_URL + ""/ManageShowForService/GetCategoryItems/"" + $(""#SelectedCategory"").val(), function () {
                reloadServiceData();
            });
        }
    }

    function reloadServiceData()
    {
        if (alertSave) {
            $(""#dialog-form"").dialog('open');
        }
        else {
            serviceId = $(""#SelectedService"").val();
            $(""#ServiceRelationship"").empty();
            $(""#ServiceRelationship"").html('<div class=""loading-32""></div>');
            if ($(""#Services"").is("":checked"")) {
                $(""#ServiceRelationship"").load(RQ_URL + ""/ManageShowForService/ServiceRelationship/"" + $(""#SelectedService"").val());
            } else {
                $(""#ServiceRelationship"").load(RQ_URL + ""/ManageShowForService/CategoryRelationship/"" + $(""#SelectedCategoryItem"").val());
            }
        }
    }

    function prepareDataToSend() {
        $(""#sortable"").find(""input.indexes"").each(function (index) {
            $(this).attr(""name"", ""CustomForms["" + index + ""].Index"");
            $(this).attr(""value"", index);
            var hiddenInput = $(this).parent().find(""input[type='hidden']:not('.indexes'):not('.checkbox-for-submit')"").toArray();
            $(hiddenInput[0]).attr(""name"", ""CustomForms["" + index + ""].Id"");
            if ($(hiddenInput[0]).val() != ""-1"") {
                var checkboxes = $(this).parent().parent().find(""input[type='checkbox']"").toArray();
                var labels = $(this).parent().parent().find(""label"").toArray();
                var checkboxesSetValue = $(this).parent().parent().find(""input.checkbox-for-submit"").toArray();

                $(checkboxesSetValue[0]).attr(""value"", ""False"");
                $(checkboxesSetValue[1]).attr(""value"", ""False"");
                $(checkboxesSetValue[2]).attr(""value"", ""False"");
                $(checkboxesSetValue[3]).attr(""value"", ""False"");

                $(checkboxesSetValue[0]).attr(""name"", ""CustomForms["" + index + ""].Inc"");
                if ($(checkboxes[0]).prop(""checked"")) {
                    $(checkboxesSetValue[0]).attr(""value"", ""True"");
                }
                $(checkboxes[0]).attr(""id"", ""CustomFormsInc"" + index);
                $(labels[0]).attr(""for"", ""CustomFormsInc"" + index);

                $(checkboxesSetValue[1]).attr(""name"", ""CustomForms["" + index + ""].Sr"");
                if ($(checkboxes[1]).prop(""checked"")) {
                    $(checkboxesSetValue[1]).attr(""value"", ""True"");
                }
                $(checkboxes[1]).attr(""id"", ""CustomFormsSr"" + index);
                $(labels[1]).attr(""for"", ""CustomFormsSr"" + index);

                $(checkboxesSetValue[2]).attr(""name"", ""CustomForms["" + index + ""].Pr"");
                if ($(checkboxes[2]).prop(""checked"")) {
                    $(checkboxesSetValue[2]).attr(""value"", ""True"");
                }
                $(checkboxes[2]).attr(""id"", ""CustomFormsPr"" + index);
                $(labels[2]).attr(""for"", ""CustomFormsPr"" + index);

                $(checkboxesSetValue[3]).attr(""name"", ""CustomForms["" + index + ""].Chm"");
                if ($(checkboxes[3]).prop(""checked"")) {
                    $(checkboxesSetValue[3]).attr(""value"", ""True"");
                }
                $(checkboxes[3]).attr(""id"", ""CustomFormsChm"" + index);
                $(labels[3]).attr(""for"", ""CustomFormsChm"" + index);
            }
        });
    }

    function showPreview() {
        $(""#preview-content"").html('<div class=""loading-32""></div>');
        $(""#dialog-preview"").dialog('open');
    }

    function deleteItem(id) {
        $(""#sortItem"" + id).remove();
        $(""#CustomForm"" + id).show();
        searchForm();
        prepareDataToSend();
    }

    function searchForm() {
        var li = $(""#CustomForms"").find(""li"");
        for (var i = 0; i < li.length; i++) {
            var id = $(li[i]).data(""id"");
            var text = $(li[i]).text();
            if (text.indexOf($(""#Search"").val()) >= 0 && $(""#sortItem""+ id).length == 0) {
                $(li[i]).show();
            }
            else {
                $(li[i]).hide();
            }
        }
    }

    function dataWasSaved() {
        alertSave = false;
    }

    function validateData()
    {
        var result = true;
        $(""#ValidationSubject"").hide();
        $(""#ValidationMessage"").hide();
        $(""#ValidationCountForms"").hide();
        if ($(""#DisableEdit"").prop(""checked"")) {
            if ($(""#SubjectText"").val() == undefined || $(""#SubjectText"").val() == """") {
                $(""#ValidationSubject"").show();
                result = false;
            }
        }

        if ($(""#DontShow"").prop(""checked"")) {
            if ($(""#Message"").val() == undefined || $(""#Message"").val() == """") {
                $(""#ValidationMessage"").show();
                result = false;
            }
        }

        return result;
    }
</script>");

        }
    }
}
#pragma warning restore 1591
