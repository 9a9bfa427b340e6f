#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using Requestor;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using System.Web.Security;
    using System.Web.UI;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Enumerations;
    using Requestor.Application.Core.Users;
    using Requestor.Application.Core.KnowledgeBase;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Razor", "4.0.0.0")]
    public class _Page_Views_KnowledgeBase__SelectedCategory_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.KbCategory>
    {
        public _Page_Views_KnowledgeBase__SelectedCategory_cshtml()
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

var user = MembershipR.GetUser();

WriteLiteral("\r\n");

            
            #line 2 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
  
    if (Model != null)
    {
	

            
            #line default
            #line hidden
WriteLiteral("<div");

WriteLiteral(" class=\"parent-navigation-knowledge\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 7 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
Write(Html.ActionLink(LocalResources.KnowledgeBase.Index.Home, "Index", new { controller = "KnowledgeBase", area = ""}));

            
            #line default
            #line hidden
WriteLiteral(" <text> / </text>\r\n");

            
            #line 8 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
             if (Model.Parent != null)
            {

            
            #line default
            #line hidden
            
            #line 9 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
           Write(Html.Partial("_ParentNavigation", Model));

            
            #line default
            #line hidden
WriteLiteral(" ");

WriteLiteral(" / ");

            
            #line 9 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                               
            }

            
            #line default
            #line hidden
WriteLiteral("<span");

WriteLiteral(" style=\"color:gray;\"");

WriteLiteral("> ");

            
            #line 10 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                              Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </div>\r\n");

WriteLiteral("    <h2");

WriteLiteral(" class=\"knowledge-base-margin\"");

WriteLiteral(">");

            
            #line 12 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
               Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"knowledge-base-margin\"");

WriteLiteral(">\r\n        <table");

WriteLiteral(" id=\"jqGridArticle\"");

WriteLiteral("></table>\r\n    </div>\r\n");

            
            #line 15 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
     if (Model.Articles.Count > 20)
    {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" id=\"jqGridArticlePager\"");

WriteLiteral("></div>\r\n");

            
            #line 17 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
    }

            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
     if(Model.Children.Count(cn => user.CheckRule(cn)) > 0)
    {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"article-children margin-top\"");

WriteLiteral(">\r\n            <div><h2>");

            
            #line 20 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                Write(LocalResources.KnowledgeBase.Index.Subcategory);

            
            #line default
            #line hidden
WriteLiteral("</h2></div>\r\n");

            
            #line 21 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
            
            #line default
            #line hidden
            
            #line 21 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
             foreach (var p in Model.Children)
            {
                
            
            #line default
            #line hidden
            
            #line 22 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                 if (user.CheckRule(p))
                { 

            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
               Write(Html.Partial("_ShowChildren", p));

            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                     }
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");

            
            #line 26 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        var emptyArticlesMsg = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span" +
">");

            
            #line 28 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                 Write(Html.Raw(LocalResources.KnowledgeBase.Index.ThereAreNotAnyArticle));

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n        var deleteId = null;\r\n\r\n        $(document).ready" +
"(function () {\r\n");

            
            #line 31 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
            
            #line default
            #line hidden
            
            #line 31 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
             if (user.IsOperator || user.IsAdministrator)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n            $(\"#jqGridArticle\").jqGrid({\r\n                url: \'");

            
            #line 34 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                 Write(Url.Action("ArticleData", new { idKnowledgeBaseCategory = Model.Id }));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                mtype: \"GET\",\r\n                styleUI: \'Bootstrap\',\r\n      " +
"          datatype: \"json\",\r\n                autoencode: true,\r\n                colMod" +
"el: [\r\n                    { label: \'\', name: \'\', search: false, formatter: imageForma" +
"t, width: 15 },\r\n                    { label: \'");

            
            #line 40 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                          Write(Html.Raw(LocalResources.KnowledgeBase.Index.Title));

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Title\', formatter: titleFormat, width: 250 },\r\n                    { la" +
"bel: \'");

            
            #line 41 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                          Write(Html.Raw(LocalResources.KnowledgeBase.Index.DateLastUpdate));

            
            #line default
            #line hidden
WriteLiteral("\', name: \'DateCreateOrUpdate\', width: 160 },\r\n                    { label: \'");

            
            #line 42 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                          Write(Html.Raw(LocalResources.KnowledgeBase.Index.NumberOfViews));

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Showed\', formatter: showFormat, width: 130 },\r\n                     {\r\n" +
"                         label: \"");

            
            #line 44 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                            Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                         name: \"actions\",\r\n                         so" +
"rtable: false,\r\n                         formatter: myActions,\r\n                      " +
"   search: false,\r\n                         width: 80\r\n                     }\r\n      " +
"          ],\r\n                shrinkToFit: true,\r\n                sortname: \'Title\'," +
"\r\n                autowidth: true,\r\n                height: \'auto\',\r\n            " +
"    rowNum: 20,\r\n                scrollOffset: 0,\r\n                rowList: [20, 30,");

WriteLiteral(@" 50],
                loadComplete: function (data) {
                    initBsTooltip();
                    var ts = this;
                    if (ts.p.reccount === 0) {
                        $(this).hide();
                        emptyArticlesMsg.show();
                    } else {
                        $(this).show();
                        emptyArticlesMsg.hide();
                    }

                    $("".deleteLink"").click(function (e) {
                        e.preventDefault();
                        var targetUrl = $(this).attr(""href"");
                        deleteId = $(this).attr(""data-id"");
                        $(this).tooltipBS('hide');

                        $(""#dialog-confirm"").dialog({
                            buttons: {
                                """);

            
            #line 76 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                    OnAjaxBegin(\"");

            
            #line 77 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                            Write(Html.Raw(LocalResources.KnowledgeBase.Index.IAmDeletingTheArticle));

            
            #line default
            #line hidden
WriteLiteral("\");\r\n                                    $.ajax({\r\n                               " +
"         url: RQ_URL + \'/KnowledgeBaseArticle/Delete/\' + deleteId,\r\n                 " +
"                       type: \"GET\",\r\n                                        dataType" +
": \"json\",\r\n                                        contentType: \"application/json" +
"; charset=utf-8\",\r\n                                        success: function (g) {\r\n      " +
"                                      if (g.Success == true) {\r\n                      " +
"                          $(\".deleteLink\").tooltipBS(\'hide\');\r\n                       " +
"                         $(\"#dialog-confirm\").dialog(\"close\");\r\n                     " +
"                           $(\'#jqGridArticle\').trigger(\"reloadGrid\");\r\n              " +
"                                  $(\".deleteLink\").tooltipBS(\'hide\');\r\n               " +
"                                 realodTree();\r\n                                        " +
"        ShowSuccess(g.Message);\r\n                                            }\r\n       " +
"                                     else {\r\n                                             " +
"   ShowError(g.Message);\r\n                                            }\r\n                " +
"                            OnAjaxComplete();\r\n                                        }," +
"\r\n                                    });\r\n                                },\r\n      " +
"                          \"");

            
            #line 102 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");" +
"\r\n                                }\r\n                            }\r\n                  " +
"      });\r\n                        $(\"#dialog-confirm\").dialog(\"open\");\r\n               " +
"     });\r\n                },\r\n                pager: \"#jqGridArticlePager\",\r\n         " +
"   });\r\n            ");

WriteLiteral("\r\n");

            
            #line 114 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n            $(\"#jqGridArticle\").jqGrid({\r\n                url: \'");

            
            #line 121 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                 Write(Url.Action("ArticleData", new { idKnowledgeBaseCategory = Model.Id }));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                mtype: \"GET\",\r\n                styleUI: \'Bootstrap\',\r\n      " +
"          datatype: \"json\",\r\n                colModel: [\r\n                    { l" +
"abel: \'\', name: \'\', search: false, formatter: imageFormat, width: 15 },\r\n           " +
"         { label: \'");

            
            #line 126 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                          Write(Html.Raw(LocalResources.KnowledgeBase.Index.Title));

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Title\', formatter: titleFormat, width: 250 },\r\n                    { la" +
"bel: \'");

            
            #line 127 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                          Write(Html.Raw(LocalResources.KnowledgeBase.Index.DateLastUpdate));

            
            #line default
            #line hidden
WriteLiteral("\', name: \'DateCreateOrUpdate\', width: 160 }\r\n                ],\r\n                shr" +
"inkToFit: true,\r\n                sortname: \'Title\',\r\n                autowidth: true,\r" +
"\n                height: \'auto\',\r\n                rowNum: 20,\r\n                scrollOf" +
"fset: 0,\r\n                rowList: [20, 30, 50],\r\n                loadComplete: func");

WriteLiteral(@"tion (data) {
                    initBsTooltip();
                    var ts = this;
                    if (ts.p.reccount === 0) {
                        $(this).hide();
                        emptyArticlesMsg.show();
                    } else {
                        $(this).show();
                        emptyArticlesMsg.hide();
                    }

                    $("".deleteLink"").click(function (e) {
                        e.preventDefault();
                        var targetUrl = $(this).attr(""href"");
                        deleteId = $(this).attr(""data-id"");
                        $(this).tooltipBS('hide');

                        $(""#dialog-confirm"").dialog({
                            buttons: {
                                """);

            
            #line 158 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                    OnAjaxBegin(\"");

            
            #line 159 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                            Write(Html.Raw(LocalResources.KnowledgeBase.Index.IAmDeletingTheArticle));

            
            #line default
            #line hidden
WriteLiteral("\");\r\n                                    $.ajax({\r\n                               " +
"         url: RQ_URL + \'/KnowledgeBaseArticle/Delete/\' + deleteId,\r\n                 " +
"                       type: \"GET\",\r\n                                        dataType" +
": \"json\",\r\n                                        contentType: \"application/json" +
"; charset=utf-8\",\r\n                                        success: function (g) {\r\n      " +
"                                      if (g.Success == true) {\r\n                      " +
"                          $(\".deleteLink\").tooltipBS(\'hide\');\r\n                       " +
"                         $(\"#dialog-confirm\").dialog(\"close\");\r\n                     " +
"                           $(\'#jqGridArticle\').trigger(\"reloadGrid\");\r\n              " +
"                                  $(\".deleteLink\").tooltipBS(\'hide\');\r\n               " +
"                                 realodTree();\r\n                                        " +
"        ShowSuccess(g.Message);\r\n                                            }\r\n       " +
"                                     else {\r\n                                             " +
"   ShowError(g.Message);\r\n                                            }\r\n                " +
"                            OnAjaxComplete();\r\n                                        }," +
"\r\n                                    });\r\n                                },\r\n      " +
"                          \"");

            
            #line 184 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");" +
"\r\n                                }\r\n                            }\r\n                  " +
"      });\r\n                        $(\"#dialog-confirm\").dialog(\"open\");\r\n               " +
"     });\r\n                },\r\n                pager: \"#jqGridArticlePager\",\r\n         " +
"   });\r\n        ");

WriteLiteral("\r\n");

            
            #line 196 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            emptyArticlesMsg.insertAfter($(\"#jqGridArticle\").parent());\r\n         " +
"   $(\'.ui-jqgrid-hdiv\').hide();\r\n\r\n            $(\"#dialog-confirm\").dialog({\r\n               " +
" autoOpen: false,\r\n                modal: true,\r\n                resizable: false\r\n       " +
"     });\r\n        });\r\n\r\n        function imageFormat(cellValue, options, rowObject) {\r\n" +
"            return \"<div class=\'article-knowledge\' onclick=\'selectArticle(\" + rowObject.I" +
"d + \", ");

            
            #line 210 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                      Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral(")\'><i class=\'fa fa-file-text-o\'></i></div>\";\r\n        }\r\n\r\n        function titleForm" +
"at(cellValue, options, rowObject) {\r\n            var html = \"<a href=\'javascript:select" +
"Article(\" + rowObject.Id + \", ");

            
            #line 214 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                         Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral(")\'><strong>\" + $.jgrid.htmlEncode(rowObject.Title) + \"</strong></a> \";\r\n            for (var i = 0; i" +
" < rowObject.Flags.length; i++) {\r\n                html += \'<a href=\"javascript:void(" +
"0)\" class=\"kb-flag badge knowledge-base-tags\" data-id=\"\' + $.jgrid.htmlEncode(rowObject.Flags[i].Id) + \'"+
"\" style=\"background-color:\' + $.jgrid.htmlEncode(rowObject.Flags[i].BackgroundColor) + \'; color:\' + $.jgrid.htmlEncode(rowOb" +
"ject.Flags[i].TextColor) + \';\">\' + $.jgrid.htmlEncode(rowObject.Flags[i].Name) + \'</a>\';\r\n            }\r\n    " +
"        return html;\r\n        }\r\n\r\n        function myActions(cellValue, options, row" +
"Object) {\r\n            return \"<a class=\'jqgrid-bootstrap-table-detail\' data-toggle" +
"=\'tooltip\' title=\'");

            
            #line 220 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                             Write(LocalResources.KnowledgeBase.Index.ExportToPdf);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'");

            
            #line 220 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                                                           Write(Url.Action("ExportToPdf",new { controller = "KnowledgeBaseArticle" }));

            
            #line default
            #line hidden
WriteLiteral("/\" + rowObject.Id + \"\' ><i class=\'fa fa-file-pdf-o fa-lg\'></i></a>&nbsp;&nbsp;<a " +
"data-toggle=\'tooltip\' title=\'");

            
            #line 220 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                                                                                                                                                                        Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'");

            
            #line 220 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                                                                                                                           Write(Url.Action("Edit",new { controller = "KnowledgeBaseArticle" }));

            
            #line default
            #line hidden
WriteLiteral("/\" + rowObject.Id + \"\' class=\'jqgrid-bootstrap-table-edit\' ><i class=\\\"fa fa-pencil-" +
"square-o fa-lg\\\"></i></a>&nbsp;&nbsp;<a class=\'deleteLink jqgrid-bootstrap-table-delete" +
"\' data-toggle=\'tooltip\' title=\'");

            
            #line 220 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                   Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'javascript:void(0)\' data-id=\'\" + rowObject.Id + \"\' ><i class=\\\"fa fa-tras" +
"h-o fa-lg\\\"></i></a>\";\r\n        }\r\n\r\n\r\n\r\n        function showFormat(cellValue, optio" +
"ns, rowObject) {\r\n            return \"<div class=\'ui-jqgrid-div-gray\'><i class=\'fa fa" +
"-eye\'></i> \" + cellValue + \"</div>\";\r\n        }\r\n    </script>\r\n");

            
            #line 227 "..\..\Views\KnowledgeBase\_SelectedCategory.cshtml"
                                                                                                                                                                                      
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
