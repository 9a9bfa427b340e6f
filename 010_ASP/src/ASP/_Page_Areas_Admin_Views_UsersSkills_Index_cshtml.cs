namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Trirand.Web.Mvc;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Requestor.Application.Core;
    using RequestorWebMVC;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;

    #line 1 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
    using System.Web.WebPages;

    #line default
    #line hidden

    #line 2 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
    using RequestorWebMVC;

    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
    using GlobalResources;

    #line default
    #line hidden
     
    #line 4 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden

    #line 5 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using MvcSiteMapProvider.Web.Html;

    #line default
    #line hidden

    #line 6 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using MvcSiteMapProvider.Web.Html.Models;

    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden
    
    #line 50 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden
    
    #line 51 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden
    
    #line 52 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using Requestor.Domain.Enumerations;

    #line default
    #line hidden
    
    #line 53 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using Requestor.Domain.Model;

    #line default
    #line hidden
    
    #line 54 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using Requestor.Application.Core;

    #line default
    #line hidden
    
    #line 55 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden
    
    #line 100 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using Requestor.Application.Interfaces;

    #line default
    #line hidden

    #line 106 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden
     

    #line 108 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"

    #line default
    #line hidden
    
    #line 109 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using System.Net.Http;

    #line default
    #line hidden
     
    #line 110 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
using System.Net.Http.Headers;

    #line default
    #line hidden
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.1.9.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/UsersSkills/Index.cshtml")]
    public class _Page_Areas_Admin_Views_UsersSkills_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.SkillsModel>
    {
        public _Page_Areas_Admin_Views_UsersSkills_Index_cshtml()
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
            ViewBag.Title = "Skills";
            
            #line 1 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
  
    Layout = "~/Views/Shared/_Layout.cshtml";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


            
            #line 7 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
  
    DefineSection("head", () =>
   {

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 11 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
   });

            
            #line default
            #line hidden
WriteLiteral("\r\n<!-- Nav tabs -->\r\n<ul");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(" role=\"tablist\"");

WriteLiteral(">\r\n    <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_a\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-lightbulb-o fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>Dovednosti</a></li>\r\n");


            
            #line 14 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
     if (Model.AnySkill)
    {
        

            
            #line default
            #line hidden
WriteLiteral("        <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_b\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-user fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>Operátoři</a></li>\r\n");


            
            #line 17 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</ul>\r\n\r\n<!-- Tab panes -->\r\n<div");

WriteLiteral(" class=\"tab-content\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"tab-pane active margin-top\"");

WriteLiteral(" id=\"tab_a\"");

WriteLiteral(">\r\n        <p>\r\n            <a");

WriteLiteral(" href=\"javascript:openNewSkillDialog()\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>Nová</a>\r\n        </p>\r\n        <table");

WriteLiteral(" id=\"jqGridSkills\"");

WriteLiteral("></table>\r\n        <div");

WriteLiteral(" id=\"jqGridSkillsPager\"");

WriteLiteral("></div>\r\n    </div>\r\n");


            
            #line 31 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
     if (Model.AnySkill)
    {
        

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"tab-pane margin-top\"");

WriteLiteral(" id=\"tab_b\"");

WriteLiteral(">\r\n            <p>\r\n                <a");

WriteLiteral(" href=\"javascript:openNewSkillDialog()\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>Nová</a>\r\n            </p>\r\n            <table");

WriteLiteral(" id=\"jqGridOperators\"");

WriteLiteral("></table>\r\n            <div");

WriteLiteral(" id=\"jqGridOperatorsPager\"");

WriteLiteral("></div>\r\n        </div>\r\n");


            
            #line 42 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n\r\n<div");

WriteLiteral(" id=\"dialog-skill\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Nová dovednost\"");

WriteLiteral(">\r\n    <form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(" id=\"dialogSkillForm\"");

WriteLiteral(">\r\n");


            
            #line 48 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
        Html.RenderPartial("_SkillDialog", new RequestorWebMVC.Areas.Admin.Models.SkillModel());

            
            #line default
            #line hidden
WriteLiteral("\r\n    </form>\r\n</div>\r\n\r\n\r\n<div");

WriteLiteral(" id=\"dialog-users-skill\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Dovednosti uživatele\"");

WriteLiteral(">\r\n</div>\r\n\r\n\r\n<div");

WriteLiteral(" id=\"dialogConfirm\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Smazání dovednosti\"");

WriteLiteral(">\r\n    <p>\r\n        <span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral(">\r\n        </span>\r\n        Opravdu si přejete smazat dovednost?\r\n    </p>\r\n</div>\r\n\r\n<" +
"script>\r\n    emptyMsgSkillsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'>" +
"<span>Neexistují žádné dovednosti</span></div>\");\r\n    emptyMsgOperatorsDiv = " +
"$(\"<div style=\'padding:5px;\' class=\'hidden\'><span>Neexistují žádní uživatelé</sp" +
"an></div>\");\r\n\r\n    $(document).ready(function () {\r\n        $(\"#dialog-skil" +
"l\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n       " +
"     width: \"650px\",\r\n            resizable: false,\r\n            buttons: [\r\n " +
"               {\r\n                    id: \"dialog-skill-button-save\",\r\n       " +
"             text: Localization_Save,\r\n                    click: function () {" +
"\r\n                        $(\"#DialogNewSkillName\").closest(\"div\").find(\".valid-" +
"error\").hide();\r\n                        if ($(\"#DialogNewSkillName\").val() == " +
"\"\") {\r\n                            $(\"#DialogNewSkillName\").closest(\"div\").fin" +
"d(\".valid-error\").show();\r\n                        }\r\n                        " +
"else {\r\n                            $.ajax({\r\n                                url:" +
" RQ_URL + \"/Admin/UsersSkills/AddOrEditSkill\",\r\n                                " +
"type: \"POST\",\r\n                                dataType: \"json\",\r\n              " +
"                  data: JSON.stringify({\r\n                                    " +
"id: $(\"#DialogNewSkillId\").val(),\r\n                                    name: $" +
"(\"#DialogNewSkillName\").val(),\r\n                                    descriptio" +
"n: $(\"#DialogNewSkillDescription\").val(),\r\n                                    " +
"userProviderKeys: $(\"#DialogNewSkillOperators\").val(),\r\n                       " +
"         }),\r\n                                contentType: \"application/json;" +
" charset=utf-8\",\r\n                                success: function (g) {\r\n");


            
            #line 145 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
                                     if (Model.AnySkill)
                                    {
                                        

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                            $(\"#dialog-skill\").dialog(\"close\");" +
"\r\n                                            $(\"#jqGridSkills\").trigger('reloadGrid');" +
"\r\n                                            $(\"#jqGridOperators\").trigger('reloadGrid');" +
"\r\n                                        ");

WriteLiteral("\r\n");


            
            #line 153 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
                                    }
                                    else
                                    {
                                        

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                            window.location.reload();" +
"\r\n                                        ");

WriteLiteral("\r\n");


            
            #line 159 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                },\r\n                                error:" +
" function (error) { alert(error.responseText); }\r\n                            "
+
"});\r\n                        }\r\n                    }\r\n                },\r" +
"\n                {\r\n                    text: Localization_Cancel,\r\n          " +
"          click: function () {\r\n                        $(this).dialog(\"close" +
"\");\r\n                    }\r\n                }\r\n            ]\r\n        })" +
";\r\n\r\n        $(\"#jqGridSkills\").jqGrid({\r\n            url: RQ_URL + \"/Admin/U" +
"sersSkills/SkillData\",\r\n            mtype: \"POST\",\r\n            styleUI: \'Boots" +
"trap\',\r\n            datatype: \"json\",\r\n            autoencode: true,\r\n       " +
"     colModel: [\r\n                { label: \'Název\', name: \'Name\', width: 100, f" +
"ormatter: skillNameFormatter, search: false },\r\n                { label: \'Operá" +
"toři\', name: \'Operators\', width: 300, search: false, sortable: false },\r\n     " +
"           {\r\n                    label: \"Akce\",\r\n                    name" +
": \"actions\",\r\n                    formatter: actionsSkillFormatter,\r\n        " +
"            sortable: false,\r\n                    search: false,\r\n             " +
"       width: 60,\r\n                    fixed: true,\r\n                },\r\n      " +
"      ],\r\n            shrinkToFit: true,\r\n            sortname: \'Name\',\r\n   " +
"         autowidth: true,\r\n            height: \'auto\',\r\n            rowNum: 20" +
",\r\n            scrollOffset: 0,\r\n            rowList: [20, 30, 50],\r\n         " +
"   loadComplete: function (data) {\r\n                initBsTooltip();\r\n          " +
"      var ts = this;\r\n                if (ts.p.reccount === 0) {\r\n             " +
"       $(this).hide();\r\n                    emptyMsgSkillsDiv.show();\r\n           " +
"     } else {\r\n                    $(this).show();\r\n                    emptyMs" +
"gSkillsDiv.hide();\r\n                }\r\n            },\r\n            pager: \"#jqGri" +
"dSkillsPager\",\r\n        });\r\n        emptyMsgSkillsDiv.insertAfter($(\"#jqGridS" +
"kills\").parent());\r\n\r\n        $(\'#jqGridSkills\').jqGrid(\'navGrid\', \"#jqGridSkil" +
"lsPager\", {\r\n            search: false, // show search button on the toolbar\r\n" +
"            add: false,\r\n            edit: false,\r\n            del: false,\r\n  " +
"          refresh: true\r\n        });\r\n");


            
            #line 206 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
         if (Model.AnySkill)
        {
            

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n                $(\"#jqGridOperators\").jqGrid({" +
"\r\n                    url: RQ_URL + \"/Admin/UsersSkills/OperatorData\"," +
"\r\n                    mtype: \"POST\"," +
"\r\n                    styleUI: 'Bootstrap'," +
"\r\n                    datatype: \"json\"," +
"\r\n                    autoencode: true," +
"\r\n                    colModel: [" +
"\r\n                        { label: 'Operátor', name: 'FullName', width: 100, search: false }," +
"\r\n                        { label: 'Dovednosti', name: 'Skills', formatter: operatorSkillsFormatter, width: 300, search: false, sortable: false }," +
"\r\n                        {" +
"\r\n                            label: \"Akce\"," +
"\r\n                            name: \"actions\"," +
"\r\n                            formatter: actionsFormatter," +
"\r\n                            sortable: false," +
"\r\n                            search: false," +
"\r\n                            width: 50," +
"\r\n                            fixed: true," +
"\r\n                        }," +
"\r\n                    ]," +
"\r\n                    shrinkToFit: true," +
"\r\n                    sortname: 'FullName'," +
"\r\n                    autowidth: true," +
"\r\n                    height: 'auto'," +
"\r\n                    rowNum: 20," +
"\r\n                    scrollOffset: 0," +
"\r\n                    rowList: [20, 30, 50]," +
"\r\n                    loadComplete: function (data) {" +
"\r\n                        initBsTooltip();" +
"\r\n                        var ts = this;" +
"\r\n                        if (ts.p.reccount === 0) {" +
"\r\n                            $(this).hide();" +
"\r\n                            emptyMsgOperatorsDiv.show();" +
"\r\n                        } else {" +
"\r\n                            $(this).show();" +
"\r\n                            emptyMsgOperatorsDiv.hide();" +
"\r\n                        }" +
"\r\n                    }," +
"\r\n                    pager: \"#jqGridOperatorsPager\"," +
"\r\n                });" +
"\r\n                emptyMsgOperatorsDiv.insertAfter($(\"#jqGridOperators\").parent());" +
"\r\n" +
"\r\n                $('#jqGridOperators').jqGrid('navGrid', \"#jqGridOperatorsPager\", {" +
"\r\n                    search: false, // show search button on the toolbar" +
"\r\n                    add: false," +
"\r\n                    edit: false," +
"\r\n                    del: false," +
"\r\n                    refresh: true" +
"\r\n                });" +
"\r\n                $(\"#jqGridOperators\").setGridWidth($(\"#tab_a\")[0].offsetWidth);" +
"\r\n            ");

WriteLiteral("\r\n");


            
            #line 262 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n        $('#jqGridSkills').on(\"click\", \".deleteLink\", function (e) {" +
"\r\n            e.preventDefault();" +
"\r\n" +
"\r\n            var targetUrl = $(this).attr(\"href\");" +
"\r\n" +
"\r\n            $(\"#dialogConfirm\").dialog({" +
"\r\n                buttons: {" +
"\r\n                    \"");


            
            #line 271 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        window.location.href = targetUr" +
"l;\r\n                    },\r\n                    \"");


            
            #line 274 "..\..\Areas\Admin\Views\UsersSkills\Index.cshtml"
Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n      " +
"              }\r\n                }\r\n            });\r\n\r\n            $(\"#dialo" +
"gConfirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#dialog-users-skill\").di" +
"alog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n         " +
"   width: \"600\",\r\n            height: \"auto\",\r\n            modal: true,\r\n      " +
"      buttons:\r\n            [{\r\n                text: Localization_Ok,\r\n        " +
"        click: function () {\r\n                    $(\"#dialog-users-skill\").dialo" +
"g(\"close\");\r\n                    $(\"#jqGridSkills\").trigger(\'reloadGrid\');\r\n     " +
"               $(\"#jqGridOperators\").trigger(\'reloadGrid\');\r\n                }\r" +
"\n            }]\r\n        });\r\n    });\r\n\r\n    function openNewSkillDialog() {\r\n" +
"        $(\"#dialogSkillForm\").html(\"<div class=\'loading-32\'></div>\");\r\n        " +
"$(\"#dialogSkillForm\").load(RQ_URL + \"/Admin/UsersSkills/NewSkill\");\r\n        $" +
"(\"#dialog-skill-button-save\").text(Localization_Create);\r\n        $(\"#dialog-sk" +
"ill\").dialog(\'option\', \'title\', \'Nová dovednost\');\r\n        $(\"#dialog-skill\").d" +
"ialog(\"open\");\r\n    }\r\n\r\n    function openEditSkillDialog(id) {\r\n        $(" +
"\"#dialogSkillForm\").html(\"<div class=\'loading-32\'></div>\");\r\n        $(\"#dialo" +
"gSkillForm\").load(RQ_URL + \"/Admin/UsersSkills/EditSkill/\" + id);\r\n        $(\"" +
"#dialog-skill-button-save\").text(Localization_Save);\r\n        $(\"#dialog-skill\"" +
").dialog(\'option\', \'title\', \'Upravit dovednost\');\r\n        $(\"#dialog-skill\").di" +
"alog(\"open\");\r\n    }\r\n\r\n    var userProviderKey;\r\n    function openEditUsers" +
"SkillDialog(id) {\r\n        userProviderKey = id;\r\n        $(\"#dialog-users-sk" +
"ill\").html(\"<div class=\'loading-32\'></div>\");\r\n        $(\"#dialog-users-skill" +
"\").load(RQ_URL + \"/Admin/UsersSkills/EditUsersSkill/\" + id);\r\n        $(\"#dialo" +
"g-users-skill\").dialog(\"open\");\r\n    }\r\n\r\n    function skillNameFormatter(" +
"cellValue, options, rowObject) {\r\n        return \"<a data-toggle=\'tooltip\' href" +
"= \'javascript:openEditSkillDialog(\" + rowObject.Id + \")\' class=\'editlink\' >\" " +
"+ $.jgrid.htmlEncode(rowObject.Name) + \"</a>\";\r\n    }\r\n\r\n    function operatorSkillsFormatter(ce" +
"llValue, options, rowObject) {\r\n        var html = \"\";\r\n        for (var i =" +
" 0; i < rowObject.Skills.length; i++)\r\n        {\r\n            if (i != 0)\r\n  " +
"              html += \", \";\r\n            html += \"<a data-toggle=\'tooltip\' hre" +
"f= \'javascript:openEditSkillDialog(\" + rowObject.Skills[i].Id + \")\' class=\'edi" +
"tlink\' >\" + $.jgrid.htmlEncode(rowObject.Skills[i].Name) + \"</a>\";\r\n        }\r\n        return htm" +
"l\r\n    }\r\n\r\n    function actionsSkillFormatter(cellValue, options, rowObject) " +
"{\r\n        return \"<a data-toggle=\'tooltip\' title=\'\" + Localization_Edit + \"\' h" +
"ref=\'javascript:openEditSkillDialog(\" + rowObject.Id + \")\' class=\'editlink jqgr" +
"id-bootstrap-table-edit\' ><i class=\\\"fa fa-pencil-square-o fa-lg\\\"></i></a>&nbs" +
"p;&nbsp;<a class=\'deleteLink jqgrid-bootstrap-table-delete\' data-toggle=\'toolti" +
"p\' title=\'\" + Localization_Delete + \"\' href=\'\" + RQ_URL + \"/Admin/UsersSkills/D" +
"eleteSkill/\" + rowObject.Id + \"\' ><i class=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r" +
"\n    }\r\n\r\n    function actionsFormatter(cellValue, options, rowObject) {\r\n     " +
"   return \"<a href=\'javascript:openEditUsersSkillDialog(\\\"\" + rowObject.Id + \"\\\")" +
"\'><i class=\'fa fa-lightbulb-o fa-fw\' aria-hidden=\'true\'></i></a>\";\r\n    }\r\n<" +
"/script>");

        }
    }
}
#pragma warning restore 1591
