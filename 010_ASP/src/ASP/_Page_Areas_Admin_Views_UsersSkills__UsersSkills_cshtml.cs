namespace ASP
{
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

    #line 1 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using System.Web.WebPages;

    #line default
    #line hidden

    #line 2 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using RequestorWebMVC;

    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using GlobalResources;

    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden

    #line 5 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using MvcSiteMapProvider.Web.Html;

    #line default
    #line hidden

    #line 6 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using MvcSiteMapProvider.Web.Html.Models;

    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden
    
    #line 50 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden
    
    #line 51 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden
    
    #line 52 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using Requestor.Domain.Enumerations;

    #line default
    #line hidden
    
    #line 53 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using Requestor.Domain.Model;

    #line default
    #line hidden
    
    #line 54 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using Requestor.Application.Core;

    #line default
    #line hidden
    
    #line 55 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden
    
    #line 100 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using Requestor.Application.Interfaces;

    #line default
    #line hidden

    #line 106 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden

    #line 108 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"

    #line default
    #line hidden

    #line 109 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using System.Net.Http;

    #line default
    #line hidden

    #line 110 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
    using System.Net.Http.Headers;

    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.1.9.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/UsersSkills/_UsersSkills.cshtml")]
    public class _Page_Areas_Admin_Views_UsersSkills__UsersSkills_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.UsersSkillModel>
    {
        public _Page_Areas_Admin_Views_UsersSkills__UsersSkills_cshtml()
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

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 8 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
Write(Html.DropDownList("Skills", Model.Skills, GlobalResources.Global.PleaseSelect, new { @class = "searchable100", @id = "Skills" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"UsersSkills\"");

WriteLiteral(" class=\"form-border\"");

WriteLiteral(">\r\n");


            
            #line 12 "..\..\Areas\Admin\Views\UsersSkills\_UsersSkills.cshtml"
     foreach (var skill in Model.MySkills)
    {
        Html.RenderPartial("~/Areas/Admin/Views/UsersSkills/_UsersSkill.cshtml", skill);
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n<script>\r\n    $(document).ready(function () {\r\n        SearchableCombos();\r\n\r\n        $(\"#UsersSkills\").sortable({\r\n            placeholder: \"ui-state-highlight-submitter-box-field margin-bottom-small\",\r\n            stop: function (event, ui) {\r\n                var ids = $(this).closest(\"#UsersSkills\").find(\".submitter-box-field\").map(function () {\r\n                    return $(this).data(\"id\");\r\n                }).get();\r\n                $.ajax({\r\n                    url: RQ_URL + \'/Admin/UsersSkills/SetUsersSkillsPosition\',\r\n                    data: {\r\n                        userProviderKey: userProviderKey,\r\n                        ids: ids\r\n                    },\r\n                    type: \"POST\"\r\n                });\r\n            }\r\n        });\r\n\r\n        $(\"#Skills\").change(function () {\r\n            if ($(\"#Skills\").val() != null && $(\"#Skills\").val() != \"\") {\r\n                addNewUsersSkillBox($(\"#Skills\").val());\r\n                var optionSelected = $(\"option:selected\", this);\r\n                optionSelected.attr(\"disabled\", \"disabled\");\r\n                $(\"#Skills\").val(null).trigger(\"change\");\r\n                SearchableCombos();\r\n            }\r\n        });\r\n\r\n        $(\"#UsersSkills\").on(\"click\", \".submitter-box-field .fa-trash\", function () {\r\n            var id = $(this).closest(\".submitter-box-field\").data(\"id\");\r\n            var optionSelected = $(\"#Skills option[value=\'\" + $(this).closest(\".submitter-box-field\").data(\"id\") + \"\']\");\r\n            optionSelected.removeAttr(\"disabled\");\r\n            SearchableCombos();\r\n            $(this).closest(\".submitter-box-field\").remove();\r\n            $.ajax({\r\n                url: RQ_URL + \'/Admin/UsersSkills/DeleteUserSkill\',\r\n                data: {\r\n                    userProviderKey: userProviderKey,\r\n                    id: id\r\n                },\r\n                type: \"POST\"\r\n            });\r\n        });\r\n    });\r\n\r\n    function addNewUsersSkillBox(id) {\r\n        $.ajax({\r\n            url: RQ_URL + \"/Admin/UsersSkills/AddSkillToUser\",\r\n            type: \"POST\",\r\n            data: JSON.stringify({\r\n                userProviderKey: userProviderKey,\r\n                id: id\r\n            }),\r\n            dataType: \"html\",\r\n            contentType: \"application/json; charset=utf-8\",\r\n            success: function (g) {\r\n                $(\"#UsersSkills\").append(g);\r\n            },\r\n            error: function (error) { alert(error.responseText); },\r\n            complete: function () {\r\n            }\r\n        });\r\n    }\r\n</script>");

        }
    }
}
#pragma warning restore 1591
