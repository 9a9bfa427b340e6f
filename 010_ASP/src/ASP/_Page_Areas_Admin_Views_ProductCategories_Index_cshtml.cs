namespace ASP
{
    using RequestorWebMVC;
    using LocalResources.Administration.ProductCategories;
    using Requestor.Application.Core;
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Requestor.Domain.Model;
    using Requestor.Domain.Repository;
    using Requestor.Domain.Enumerations;
    using System.ComponentModel.DataAnnotations;
    
    #line 2 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.UI;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Razor", "4.11.7639.16767")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/ProductCategories/Index.cshtml")]
    public class _Page_Areas_Admin_Views_ProductCategories_Index_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Areas_Admin_Views_ProductCategories_Index_cshtml()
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
WriteLiteral("\r\n");
            
            #line 6 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
  
    ViewBag.Title = "Index";
    Layout = "~/Views/Shared/_Layout.cshtml";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<p>\r\n    <a");

WriteLiteral(" class=\"btn btn-default\"");

WriteAttribute("href", Tuple.Create(" href=\"", 123), Tuple.Create("\"", 148)
            
            #line 12 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
           , Tuple.Create(Tuple.Create("", 130), Tuple.Create<System.Object, System.Int32>(Url.Action("New")
            
            #line default
            #line hidden
, 130), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral("></i> ");

            
            #line 12 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                                                                                                   Write(LocalResources.Administration.ProductCategories.Index.New);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n</p>\r\n\r\n<table");

WriteLiteral(" id=\"jqGridProductCategoriesList\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridProductCategoriesListPager\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-delete-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 404), Tuple.Create("\"", 481)
            
            #line 17 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                                  , Tuple.Create(Tuple.Create("", 412), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.ProductCategories.Index.DeleteCategory
            
            #line default
            #line hidden
, 412), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 18 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                                                                                                                          Write(LocalResources.Administration.ProductCategories.Index.DoYouReallyWantToDeleteCategory);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#jqGridProductCategoriesList\").jqGr" +
"id({\r\n            url: \'");

            
            #line 23 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
             Write(Url.Action("ProductCategoriesListData"));

            
            #line default
            #line hidden
WriteLiteral(@"',
            mtype: ""POST"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
              { name: 'Id', key: true, hidden: true },
              { label: """);

            
            #line 29 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                   Write(GlobalResources.Global.Name);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'Name\', width: 150, search: true, sortable: true, formatter: nameForma" +
"tter },\r\n              { label: \"");

            
            #line 30 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                   Write(LocalResources.Administration.ProductCategories.Index.Products);

            
            #line default
            #line hidden
WriteLiteral("\", name: \'Products\', width: 150, search: false, sortable: false },\r\n              { " +
"label: \"");

            
            #line 31 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                   Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("\", name: \"actions\", width: 70, fixed: true, formatter: formatActions, search: f" +
"alse, sortable: false, title: false },\r\n            ],\r\n            shrinkToFit: " +
"true,\r\n            sortname: \'Name\',\r\n            sortorder: \"asc\",\r\n            aut" +
"owidth: true,\r\n            height: \'auto\',\r\n            rowNum: 20,\r\n            s" +
"crollOffset: 0,\r\n            rowList: [10, 20, 50, 100, 200],\r\n            viewreco" +
"rds: true,\r\n            pager: \"#jqGridProductCategoriesListPager\",\r\n            l" +
"oadError : function(xhr,st,err) {\r\n                alert(\"Type: \" +st+ \"; Response: \"" +
" + xhr.status + \" \" + xhr.statusText);\r\n            }\r\n        });\r\n\r\n        $(\"" +
"#jqGridProductCategoriesList\").filterToolbar({\r\n            autoSearch: true,\r\n   " +
"         stringResult: true, //musi byt bud toto, nebo searchOperators, jinak se neposle" +
" vlastnost filters\r\n            searchOnEnter: true,\r\n            //searchOperators" +
": true,\r\n        });\r\n\r\n        $(\'#jqGridProductCategoriesList\').on(\"click\", \".deleteLin" +
"k\", function (e) {\r\n            e.preventDefault();\r\n            var id = $(this).cl" +
"osest(\'tr.jqgrow\').attr(\"id\");\r\n\r\n            $(\"#dialog-delete-confirm\").dialog({" +
"\r\n                autoOpen: true,\r\n                modal: true,\r\n                bu" +
"ttons: {\r\n                    \"");

            
            #line 62 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                         Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                        $.post(
                            RQ_URL + '/Admin/ProductCategories/Delete',
                            { id: id },
                            function (data) {
                                if (data.Success) {
                                    ShowSuccess(data.Message);
                                    $(""#jqGridProductCategoriesList"").trigger('reloadGrid');
                                }
                                else
                                    ShowError(data.Message);
                            },
                            ""json""
                        )
                        .always(function () { $(""#dialog-delete-confirm"").dialog(""close""); })
                        .fail(function (error) { alert(error.responseText); })
                        .done(function () {
                        });
                    },
                    """);

            
            #line 87 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                  Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                        $(this).dialog(""close"");
                    }
                }
            });
        });
    });

    function nameFormatter(cellValue, options, rowObject) {
        if (cellValue == null)
            return """";
        var icon = $('<i class=""fas fa-briefcase"" aria-hidden=""true""></i>').css('color', rowObject.Color);
        var link = $('<a></a>').attr('href', RQ_URL + '/Admin/ProductCategories/Edit/' + rowObject.Id).text(cellValue);
        var companyHtml = $('<div></div>').append(icon).append(' ').append(link).html();
        return companyHtml;
    }

    function formatActions(cellValue, options, rowObject) {
        var actionHtml = ""<a data-toggle='tooltip' title='");

            
            #line 97 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                                                   Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral(@"' class='editLink jqgrid-bootstrap-table-edit' href='"" + RQ_URL + ""/Admin/ProductCategories/Edit/"" + rowObject.Id + ""'><i class=\""fa fa-pencil-square-o fa-lg fa-fw\""></i></a>"";
        actionHtml += ""<a class='deleteLink jqgrid-bootstrap-table-delete' data-toggle='tooltip' title='");

            
            #line 98 "..\..\Areas\Admin\Views\ProductCategories\Index.cshtml"
                                                                                                                                                                                                                                Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'javascript:void(0);\'><i class=\\\"fa fa-trash-o fa-lg fa-fw\\\"></i></a>\";\r\n" +
"        return actionHtml;\r\n    }\r\n</script>");
        }
    }
}
#pragma warning restore 1591
