#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;

#line 1 "..\..\Areas\Admin\Views\Tags\Index.cshtml"

#line default
#line hidden

#line 2 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using Requestor.Domain.Enumerations

#line default
#line hidden
    ;

#line 3 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using Requestor.Domain.Model

#line default
#line hidden
    ;

#line 4 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using Requestor.Domain.Repository

#line default
#line hidden
    ;

    using RequestorWebMVC;

#line 2 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using RequestorWebMVC.App_Start

#line default
#line hidden
    ;

#line 7 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using RequestorWebMVC.Areas.Admin.Models

#line default
#line hidden
    ;

#line 6 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using RequestorWebMVC.Controllers

#line default
#line hidden
    ;

#line 5 "..\..\Areas\Admin\Views\Tags\Index.cshtml"

#line default
#line hidden

#line 3 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
    using RequestorWebMVC.Models

#line default
#line hidden
    ;

    using RequestorWebMVC.Controllers;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Repository;
    using Requestor.Domain.Model;
    using RequestorWebMVC.Areas.Admin.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Tags/Index.cshtml")]
    public class _Page_Areas_Admin_Views_Tags_Index_cshtml : System.Web.Mvc.WebViewPage<TagModelData>
    {
        public _Page_Areas_Admin_Views_Tags_Index_cshtml()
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

#line 5 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
ViewBag.Title = LocalResources.Admin.Tags.Index.Tags;
    Layout = "~/Views/Shared/_Layout.cshtml";

    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;


            WriteLiteral("\r\n\r\n");


            DefineSection("head", () => {
                WriteLiteral("\r\n    <link");

                WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 298), Tuple.Create("\"", 353)
            
#line 20 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 305), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.colorpicker.css")
            
#line default
#line hidden
, 305), false)
);

                WriteLiteral(" type=\"text/css\"");

                WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 386), Tuple.Create("\"", 450)
            
#line 21 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 392), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.colorpicker.js?ver=" + ver)
            
#line default
#line hidden
, 392), false)
);

                WriteLiteral(" type=\"text/javascript\"");

                WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 497), Tuple.Create("\"", 559)
            
#line 22 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 503), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-Colors.js?ver=" + ver)
            
#line default
#line hidden
, 503), false)
);

                WriteLiteral(" type=\"text/javascript\"");

                WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 606), Tuple.Create("\"", 678)
            
#line 23 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 612), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Areas/Admin/Scripts/functions-Tags.js?ver=" + ver)
            
#line default
#line hidden
, 612), false)
);

                WriteLiteral(" type=\"text/javascript\"");

                WriteLiteral("></script>\r\n");
            });

            WriteLiteral("\r\n\r\n");

            WriteLiteral("\r\n\r\n<style>\r\n    .colorpicker {\r\n        z-index: 20000;\r\n    }\r\n</style>\r\n\r\n\r\n<ul");

            WriteLiteral(" class=\"nav nav-tabs\"");

            WriteLiteral(" role=\"tablist\"");

            WriteLiteral(">\r\n    <li");

            WriteLiteral(" class=\"active\"");

            WriteLiteral("><a");

            WriteLiteral(" href=\"#tab_a\"");

            WriteLiteral(" role=\"tab\"");

            WriteLiteral(" data-toggle=\"tab\"");

            WriteLiteral(" data-tagtype=\"");

            Write(1);

            WriteLiteral("\"");

            WriteLiteral(">");

            Write(LocalResources.Admin.Tags.Index.Tickets);

            WriteLiteral("</a></li>\r\n    <li><a");

            WriteLiteral(" href=\"#tab_b\"");

            WriteLiteral(" role=\"tab\"");

            WriteLiteral(" data-toggle=\"tab\"");

            WriteLiteral(" data-tagtype=\"");

            Write(2);

            WriteLiteral("\"");

            WriteLiteral(">");

            Write(LocalResources.Admin.Tags.Index.Customers);

            WriteLiteral("</a></li>\r\n</ul>\r\n<div");

            WriteLiteral(" class=\"tab-content\"");

            WriteLiteral(">\r\n    <div");

            WriteLiteral(" class=\"tab-pane active\"");

            WriteLiteral(" id=\"tab_a\"");

            WriteLiteral(">\r\n        <p>\r\n            <a");

            WriteLiteral(" href=\"javascript:newTag()\"");

            WriteLiteral(" class=\"btn btn-default\"");

            WriteLiteral("><i");

            WriteLiteral(" class=\"fa fa-plus\"");

            WriteLiteral("></i> ");

            Write(LocalResources.Admin.Tags.Index.New);

            WriteLiteral("</a>\r\n        </p>\r\n\r\n        <table");

            WriteLiteral(" id=\"jqGrid\"");

            WriteLiteral("></table>\r\n        <div");

            WriteLiteral(" id=\"jqGridPager\"");

            WriteLiteral("></div>\r\n    </div>\r\n    <div");

            WriteLiteral(" class=\"tab-pane\"");

            WriteLiteral(" id=\"tab_b\"");

            WriteLiteral(">\r\n        <p>\r\n            <a");

            WriteLiteral(" href=\"javascript:newTag()\"");

            WriteLiteral(" class=\"btn btn-default\"");

            WriteLiteral("><i");

            WriteLiteral(" class=\"fa fa-plus\"");

            WriteLiteral("></i> ");

            Write(LocalResources.Admin.Tags.Index.New);

            WriteLiteral("</a>\r\n        </p>\r\n\r\n        <table");

            WriteLiteral(" id=\"jqGridCustomer\"");

            WriteLiteral("></table>\r\n        <div");

            WriteLiteral(" id=\"jqGridCustomerPager\"");

            WriteLiteral("></div>\r\n    </div>\r\n</div>\r\n\r\n        <script");

            WriteLiteral(" type=\"text/javascript\"");

            WriteLiteral(">\r\n            var tagType = ");

            Write(1);

            WriteLiteral(";\r\n            var firstInit = false;\r\n\r\n            $(document).ready(function () {\r\n\r\n                $(\".nav\").on(\"click\",\"a\", function(){\r\n                    tagType = $(this).data(\"tagtype\");\r\n\r\n                    if(tagType == 1) {\r\n                        $('#jqGrid').trigger(\"reloadGrid\");\r\n                    }\r\n                    else{\r\n                        InitCustomerGrid();\r\n                    }\r\n                });\r\n\r\n                $(\"#jqGrid\").jqGrid({\r\n                    url: \'");

            Write(Url.Action("TagData"));

            WriteLiteral("\',\r\n                    mtype: \"GET\",\r\n                    styleUI: \'Bootstrap\',\r\n                    datatype: \"json\",\r\n                    colModel: [\r\n                        { label: \'");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Name));

            WriteLiteral("\', name: \'Name\', formatter: formatText, width: 200 },\r\n                        { label: \'<center>");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.NumberOfTicket));

            WriteLiteral("</center>\', name: \'TicketCount\', align: \"center\", width: 100 },\r\n                        { label: \'<center>");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Permanent));

            WriteLiteral("</center>\', name: \'Static\', formatter: formatBool, classes: \"center\", width: 100  }" +
            ",\r\n                        { label: \'");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Color));

            WriteLiteral("\', name: \'BackgroundColor\', formatter: formatColor, width: 100  },\r\n          " +
            "              {\r\n                            label: \"");

            Write(GlobalResources.Global.Actions);

            WriteLiteral("\",\r\n                            name: \"actions\",\r\n                            sortab" +
            "le: false,\r\n                            formatter: myActions,\r\n                         " +
            "   search: false,\r\n                            fixed: true,\r\n                            " +
            "title: false,\r\n                            width: 70\r\n                        },\r\n      " +
            "              ],\r\n                    sortname: \'Name\',\r\n                    autowidth" +
            ": true,\r\n                    height: \'auto\',\r\n                    rowNum: 20,\r\n         " +
            "           scrollOffset: 0,\r\n                    rowList: [20, 30, 50],\r\n               " +
            "     loadComplete: function (data) {\r\n                        initBsTooltip();\r\n         " +
            "               $(\".colorSelector-input\").each(function () {\r\n                           " +
            " InitColorPicker($(this));\r\n                        });\r\n                    },\r\n      " +
            "              postData: { type: function () { return 1 } },\r\n                    pager: \"#jq" +
            "GridPager\",\r\n                });\r\n            });\r\n\r\n            function InitCustomerGrid" +
            "() {\r\n                if(!firstInit)\r\n                {\r\n                    firstInit = tr" +
            "ue;\r\n                    $(\"#jqGridCustomer\").jqGrid({\r\n                        url: \'");

            Write(Url.Action("TagData"));

            WriteLiteral("\',\r\n                        mtype: \"GET\",\r\n                        styleUI: \'Bootst" +
            "rap\',\r\n                        datatype: \"json\",\r\n                        colModel: [\r\n   " +
            "                         { label: \'");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Name));

            WriteLiteral("\', name: \'Name\', formatter: formatText },\r\n                            { label: \'<center>");

            Write(LocalResources.Admin.Tags.Index.NumberOfCompanies);

            WriteLiteral("</center>\', name: \'CustomerCount\', align: \"center\" },\r\n                       " +
            "     { label: \'<center>");

            Write(LocalResources.Admin.Tags.Index.NumberOfUsers);

            WriteLiteral("</center>\', name: \'UserCount\', align: \"center\" },\r\n                            { " +
            "label: \'<center>");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Permanent));

            WriteLiteral("</center>\', name: \'Static\', formatter: formatBool, classes: \"center\" },\r\n       " +
            "                     { label: \'");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Color));

            WriteLiteral("\', name: \'BackgroundColor\', formatter: formatColor },\r\n                        " +
            "    {\r\n                                label: \"");

            Write(GlobalResources.Global.Actions);

            WriteLiteral("\",\r\n                                name: \"actions\",\r\n                         " +
            "       sortable: false,\r\n                                formatter: myActions\r\n          " +
            "                  },\r\n                        ],\r\n                        sortname: \'Name" +
            "\',\r\n                        autowidth: true,\r\n                        height: \'auto\',\r\n" +
            "                        rowNum: 20,\r\n                        scrollOffset: 0,\r\n            " +
            "            rowList: [20, 30, 50],\r\n                        loadComplete: function (data" +
            ") {\r\n                            initBsTooltip();\r\n                            $(\".colorS" +
            "elector-input\").each(function () {\r\n                                InitColorPicker($(th" +
            "is));\r\n                            });\r\n                        },\r\n                     " +
            "   postData: { type: function () { return 2 } },\r\n                        pager: \"#jqGridC" +
            "ustomerPager\",\r\n                    });\r\n                }\r\n                $(\"#jqGridCustomer\"" +
            ").setGridWidth($(\".nav.nav-tabs\")[0].offsetWidth);\r\n                $(\'#jqGridCustomer\').tri" +
            "gger(\"reloadGrid\");\r\n            }\r\n\r\n            function myActions(cellValue, options" +
            ", rowObject) {\r\n                var actionHtml = \"<a data-toggle=\'tooltip\' title=\'");

            Write(Html.Raw(LocalResources.Admin.Tags.Index.Rename));

            WriteLiteral("\' href=\'javascript:rename(\" + rowObject.Id + \")\' id=\'TableTagEdit\" + rowObject.Id" +
            " + \"\' data-name=\'\" + $.jgrid.htmlEncode(rowObject.Name) + \"\' class=\'jqgrid-bootstrap-table-edit\' ><i clas" +
            "s=\\\"fa fa-pencil-square-o fa-lg\\\"></i></a>&nbsp;&nbsp;<a class=\'deleteLink jqgrid-boot" +
            "strap-table-delete\' data-toggle=\'tooltip\' title=\'");

            Write(GlobalResources.Global.Delete);

            WriteLiteral("\' href=\'");

            Write(Url.Action("Delete"));

            WriteLiteral("/\" + rowObject.Id + \"\' ><i class=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r\n         " +
            "       return actionHtml;\r\n            }\r\n\r\n            function formatBool(cellValue" +
            ", options, rowObject) {\r\n                var boolHtml = \"<input type=\'checkbox\' \" + (cell" +
            "Value == false ? \"\" : \"checked=\'checked\'\") + \" data-id=\'\" + rowObject.Id + \"\' class=" +
            "\'ticket-tag-checkbox\' />\";\r\n                return boolHtml;\r\n            }\r\n\r\n      " +
            "      function formatColor(cellValue, options, rowObject) {\r\n                return \"<div" +
            " class=\'table-color-change\'><input type=\'text\' class=\'required input-text radius colorSe" +
            "lector-input\' maxlength=\'32\' value=\'\" + $.jgrid.htmlEncode(cellValue) + \"\' data-id=\'\" + rowObject.Id + \"\'/><d" +
            "iv class=\'colorSelector\'><div></div></div></div>\"\r\n            }\r\n\r\n" +
            "            function formatText(cellValue, options, rowObject) {\r\n                return $.jgrid.htmlEncode(cellValue);\r\n            }\r\n\r\n        </script>" +
            "\r\n\r\n        <div");

            WriteLiteral(" id=\"dialog-confirm\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8362), Tuple.Create("\"", 8412)
            
#line 170 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 8370), Tuple.Create<System.Object, System.Int32>(LocalResources.Admin.Tags.Index.DeleteTag
            
#line default
#line hidden
, 8370), false)
);

                WriteLiteral(" class=\"hidden\"");

                WriteLiteral(">\r\n            <p><span");

                WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

                WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

                WriteLiteral("></span>");

                Write(LocalResources.Admin.Tags.Index.AreYouSureYouWantToDeleteTheTag);

                WriteLiteral("</p>\r\n        </div>\r\n\r\n        <div");

                WriteLiteral(" id=\"dialog-tag-rename\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8653), Tuple.Create("\"", 8703)
            
#line 176 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 8661), Tuple.Create<System.Object, System.Int32>(LocalResources.Admin.Tags.Index.RenameTag
            
#line default
#line hidden
, 8661), false)
);

                WriteLiteral(" class=\"hidden\"");

                WriteLiteral(">\r\n            <div");

                WriteLiteral(" class=\"simple-form\"");

                WriteLiteral(">\r\n                <input");

                WriteLiteral(" type=\"hidden\"");

                WriteLiteral(" id=\"DialogTagId\"");

                WriteLiteral(" />\r\n                <table>\r\n                    <tbody>\r\n                " +
                "        <tr>\r\n                            <th>\r\n                                <lab" +
                "el");

                WriteLiteral(" for=\"DialogTagName\"");

                WriteLiteral(">");

                Write(LocalResources.Admin.Tags.Index.Name);

                WriteLiteral("</label>\r\n                            </th>\r\n                            <td>\r" +
                "\n                                <input");

                WriteLiteral(" type=\"text\"");

                WriteLiteral(" id=\"DialogTagName\"");

                WriteLiteral(" />\r\n                                <div");

                WriteLiteral(" class=\"valid-error hidden\"");

                WriteLiteral(" id=\"DialogTagNameError\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                                    ");

                Write(LocalResources.Admin.Tags.Index.NameIsRequired);

                WriteLiteral("\r\n                                </div>\r\n                            </td>" +
                "\r\n                        </tr>\r\n                    </tbody>\r\n                </" +
                "table>\r\n            </div>\r\n        </div>\r\n\r\n        <div");

                WriteLiteral(" id=\"dialog-tag-new\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9593), Tuple.Create("\"", 9640)
            
#line 201 "..\..\Areas\Admin\Views\Tags\Index.cshtml"
, Tuple.Create(Tuple.Create("", 9601), Tuple.Create<System.Object, System.Int32>(LocalResources.Admin.Tags.Index.NewTag
            
#line default
#line hidden
, 9601), false)
);

                WriteLiteral(" class=\"hidden\"");

                WriteLiteral(">\r\n            <div");

                WriteLiteral(" class=\"simple-form\"");

                WriteLiteral(">\r\n                <table>\r\n                    <tbody>\r\n               " +
                "         <tr>\r\n                            <th>\r\n                                <" +
                "label");

                WriteLiteral(" for=\"DialogTagNewName\"");

                WriteLiteral(">");

                Write(LocalResources.Admin.Tags.Index.Name);

                WriteLiteral("</label>\r\n                            </th>\r\n                            <td" +
                ">\r\n                                <input");

                WriteLiteral(" type=\"text\"");

                WriteLiteral(" id=\"DialogTagNewName\"");

                WriteLiteral(" />\r\n                                <div");

                WriteLiteral(" class=\"valid-error hidden\"");

                WriteLiteral(" id=\"DialogTagNewNameError\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                                    ");

                Write(LocalResources.Admin.Tags.Index.NameIsRequired);

                WriteLiteral("\r\n                                </div>\r\n                                <d" +
                "iv");

                WriteLiteral(" class=\"valid-error hidden\"");

                WriteLiteral(" id=\"DialogTagNewNameExistError\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                                    ");

                Write(LocalResources.Admin.Tags.Index.NameExists);

                WriteLiteral("\r\n                                </div>\r\n                            </td>" +
                "\r\n                        </tr>\r\n                        <tr>\r\n                 " +
                "           <th>\r\n");

                WriteLiteral("                                ");

                Write(LocalResources.Admin.Tags.Index.Color);

                WriteLiteral("\r\n                            </th>\r\n                            <td>\r\n        " +
                "                        <input");

                WriteLiteral(" type=\'text\'");

                WriteLiteral(" id=\"DialogTagNewColor\"");

                WriteLiteral(" class=\'required input-text radius colorSelector-input\'");

                WriteLiteral(" maxlength=\'32\'");

                WriteLiteral(" style=\"width:auto\"");

                WriteLiteral(" /><div");

                WriteLiteral(" class=\'colorSelector\'");

                WriteLiteral("><div></div></div>\r\n                            </td>\r\n                     " +
                "   </tr>\r\n                    </tbody>\r\n                </table>\r\n            </div" +
                ">\r\n        </div>\r\n\r\n\r\n        <script");

                WriteLiteral(" type=\"text/javascript\"");

                WriteLiteral(">\r\n            $(document).ready(function () {\r\n                $(\"body\").o" +
                "n(\"click\", \".deleteLink\", function (e) {\r\n                    e.preventDefault();" +
                "\r\n                    var targetUrl = $(this).attr(\"href\");\r\n\r\n                   " +
                " $(\"#dialog-confirm\").dialog({\r\n                        buttons: {\r\n                  " +
                "          \"");

                Write(GlobalResources.Global.YesBig);

                WriteLiteral("\": function () {                                \r\n                        " +
                "        OnAjaxBegin(Localization_Saving);\r\n                                $(\"#dia" +
                "log-confirm\").dialog(\"close\");\r\n                                $.ajax({\r\n          " +
                "                          url: targetUrl,\r\n                                    type" +
                ": \"GET\",\r\n                                    dataType: \"json\",\r\n                 " +
                "                   contentType: \"application/json; charset=utf-8\",\r\n                " +
                "                    success: function (g) {\r\n                                    },\r" +
                "\n                                    error: function (error) { alert(error.responseTe" +
                "xt); },\r\n                                    complete: function () {\r\n                  " +
                "                      if (tagType == 1) {\r\n                                            " +
                "$(\"#jqGrid\").trigger(\"reloadGrid\");\r\n                                        }\r\n   " +
                "                                     else {\r\n                                         " +
                "   $(\"#jqGridCustomer\").trigger(\"reloadGrid\");\r\n                                   " +
                "     }                                        \r\n                                     " +
                "   OnAjaxComplete();\r\n                                    }\r\n                      " +
                "          });\r\n                            },\r\n                            \"");

                Write(GlobalResources.Global.NoBig);

                WriteLiteral("\": function () {\r\n                                $(this).dialog(\"close\")" +
                ";\r\n                            }\r\n                        }\r\n                    })" +
                ";\r\n\r\n                    $(\"#dialog-confirm\").dialog(\"open\");\r\n                });" +
                "\r\n            });\r\n        </script>\r\n");
        }
    }
}
#pragma warning restore 1591
