#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line default
    #line hidden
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
    using Trirand.Web.Mvc;
    
    #line 1 "..\..\CustomFields\Add.cshtml"
    using Requestor.Domain.Enumerations;

    #line default
    #line hidden
    
    #line 3 "..\..\CustomFields\Add.cshtml"
    using GlobalResources;

    #line default
    #line hidden
    
    #line 6 "..\..\CustomFields\Add.cshtml"
    using LocalResources.CustomFields;

    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/CustomFields/Add.cshtml")]
    public class _Page_Views_CustomFields_Add_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_CustomFields_Add_cshtml()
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
            
            #line 2 "..\..\CustomFields\Add.cshtml"
  
				ViewBag.Title = Add.PageTitle;
			
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n\r\n<h2>");

            
            #line 8 "..\..\CustomFields\Add.cshtml"
Write(Add.Select);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n<div");

WriteLiteral(" class=\"flex-container\"");

WriteLiteral(">\r\n\t<section");

WriteLiteral(" id=\"customfields-dropdown\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 13 "..\..\CustomFields\Add.cshtml"
              Write(Html.ActionLink(CustomFields.DropDownList, "New", new { type = CustomFieldTypeEnum.DropDown }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 14 "..\..\CustomFields\Add.cshtml"
Write(Add.DropDownList_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-text\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 18 "..\..\CustomFields\Add.cshtml"
			   Write(Html.ActionLink(CustomFields.Text,    "New", new { type = CustomFieldTypeEnum.Textbox }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 19 "..\..\CustomFields\Add.cshtml"
Write(Add.Text_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-multiline\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 23 "..\..\CustomFields\Add.cshtml"
				Write(Html.ActionLink(CustomFields.MultiLineText, "New", new { type = CustomFieldTypeEnum.MultiLine }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 24 "..\..\CustomFields\Add.cshtml"
Write(Add.MultiLineText_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-numeric\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 28 "..\..\CustomFields\Add.cshtml"
				Write(Html.ActionLink(CustomFields.Numeric, "New", new { type = CustomFieldTypeEnum.Numeric }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 29 "..\..\CustomFields\Add.cshtml"
Write(Add.Numeric_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-decimal\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 33 "..\..\CustomFields\Add.cshtml"
				Write(Html.ActionLink(CustomFields.Decimal, "New", new { type = CustomFieldTypeEnum.Decimal }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 34 "..\..\CustomFields\Add.cshtml"
Write(Add.Decimal_decsription);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-checkbox\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 38 "..\..\CustomFields\Add.cshtml"
				Write(Html.ActionLink(CustomFields.Checkbox, "New", new { type = CustomFieldTypeEnum.CheckBox}));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 39 "..\..\CustomFields\Add.cshtml"
Write(Add.Checkbox_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-regexp\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 43 "..\..\CustomFields\Add.cshtml"
				Write(Html.ActionLink(CustomFields.RegularExpression, "New", new { type = CustomFieldTypeEnum.RegularExpression }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 44 "..\..\CustomFields\Add.cshtml"
Write(Add.RegularExpression_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n\r\n");

WriteLiteral("\t<section");

WriteLiteral(" id=\"customfields-priority\"");

WriteLiteral(" class=\"administration-block\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t\t<h2>");

            
            #line 48 "..\..\CustomFields\Add.cshtml"
				Write(Html.ActionLink(CustomFields.Priority, "New", new { type = CustomFieldTypeEnum.Priority }));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\t\t\t<p>");

            
            #line 49 "..\..\CustomFields\Add.cshtml"
Write(Add.Priority_description);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n\t\t</div>\r\n\t</section>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
