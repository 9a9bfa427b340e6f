namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Security;
    using System.Web.Routing;
    using MvcSiteMapProvider;
    using GlobalResources;
    
    #line 1 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
    using Requestor.Domain;

    #line default
    #line hidden
    
    #line 8 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"

    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
    using System.Web.Mvc.Html;
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Admin.Models;

    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
    using Requestor.Domain.Enumerations;
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/CustomerGroups/_Group.cshtml")]
    public partial class _Page_Areas_Admin_Views_CustomerGroups__Group_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.NewOrEditCustomerGroupModel>
    {
        public _Page_Areas_Admin_Views_CustomerGroups__Group_cshtml()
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
WriteLiteral("<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 15 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
Write(Html.LabelFor(m => m.Name, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 17 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
   Write(Html.TextBoxFor(m => m.Name, new { @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 19 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
       Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 23 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
Write(Html.LabelFor(m => m.Description, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 25 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
   Write(Html.TextAreaFor(m => m.Description, new { @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">");

            
            #line 28 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
                                 Write(GlobalResources.Global.Color);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class='table-color-change'");

WriteLiteral("><input");

WriteLiteral(" type='text'");

WriteLiteral(" class='required input-text radius colorSelector-input'");

WriteLiteral(" id=\"Color\"");

WriteLiteral(" name=\"Color\"");

WriteLiteral(" maxlength='32'");

WriteAttribute("value", Tuple.Create(" value='", 928), Tuple.Create("'", 948)
            
            #line 29 "..\..\Areas\Admin\Views\CustomerGroups\_Group.cshtml"
                  , Tuple.Create(Tuple.Create("", 936), Tuple.Create<System.Object, System.Int32>(Model.Color, 936), false)
);

WriteLiteral(" /><div");

WriteLiteral(" class='colorSelector'");

WriteLiteral("><div></div></div></div>\r\n        <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FF9900\"");

WriteLiteral(" style=\"background-color:#FF9900\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FECB6F\"");

WriteLiteral(" style=\"background-color:#FECB6F\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#910A19\"");

WriteLiteral(" style=\"background-color:#910A19\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#55ABE5\"");

WriteLiteral(" style=\"background-color:#55ABE5\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#5FBE7D\"");

WriteLiteral(" style=\"background-color:#5FBE7D\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#E48BB5\"");

WriteLiteral(" style=\"background-color:#E48BB5\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#A895E2\"");

WriteLiteral(" style=\"background-color:#A895E2\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#F07D88\"");

WriteLiteral(" style=\"background-color:#F07D88\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FFF100\"");

WriteLiteral(" style=\"background-color:#FFF100\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#CC0066\"");

WriteLiteral(" style=\"background-color:#CC0066\"");

WriteLiteral("></div>\r\n        </div>\r\n    </div>\r\n</div>");

WriteLiteral("\r\n<script>\r\n    $(document).ready(function () {\r\n        $(\".color-small-box\").click(");

WriteLiteral("function () {\r\n            $(\"#Color\").val($(this).data(\"color\"));\r\n            $(\"#C" +
"olor\").trigger(\"change\");\r\n        });\r\n\r\n        $(\".colorSelector-input\").each(fu" +
"nction () {\r\n            InitColorPicker($(this));\r\n        });\r\n    });\r\n</script" +
">");

        }
    }
}
#pragma warning restore 1591
