#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Security;
#line 2 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    using Requestor.Domain.Enumerations;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    
    #line 3 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/EditorTemplates/CustomFieldInTicketModel.cshtml")]
    public class _Page_Views_Shared_EditorTemplates_CustomFieldInTicketModel_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.CustomFieldInTicketModel>
    {

	public Dictionary<string, object> GetHtmlAttributes(Dictionary<string, object> htmlAttributes, List<string> classes) {

		if (classes.Count > 0)
			htmlAttributes.Add("class", string.Join(" ", classes.ToArray()));


		return htmlAttributes;
	}
#line hidden

        public _Page_Views_Shared_EditorTemplates_CustomFieldInTicketModel_cshtml()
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



WriteLiteral("\r\n");






            
            #line 14 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
 
    if (Model.CustomFieldDefinition.System || Model.CustomFieldDefinition.Active)
    {

        
            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
   Write(Html.HiddenFor(m => m.CustomFieldId));

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                         
        
            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
   Write(Html.HiddenFor(m => m.CustomFieldTypeValue));

            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                              
    }

            
            #line default
            #line hidden
WriteLiteral("       \r\n");

            
            #line 20 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"


    Dictionary<string, object> htmlAttributes = new Dictionary<string, object>();

    List<string> classes = new List<string>();

    htmlAttributes.Add("id", Model.ControlId);

    if (Model.Required && Model.ClientSideValidation) {

        classes.Add("required");
    }



            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 36 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
     if (ViewBag.ViewOnly != null && ViewBag.ViewOnly)
        {
            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"custom-field-viewonly-row\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"custom-field-viewonly-title\"");

WriteLiteral(">\r\n            <span");

WriteAttribute("title", Tuple.Create(" title=\"", 801), Tuple.Create("\"", 856)
            , Tuple.Create(Tuple.Create("", 809), Tuple.Create<System.Object, System.Int32>(Model.CustomFieldDefinition.EndUserDescription
            , 809), false)
);

WriteLiteral(">");

            
            #line 43 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                                                                   Write(Html.DisplayFor(m => m.Title));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"custom-field-viewonly-value\"");

WriteLiteral(">\r\n");

            
            #line 46 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
         switch (Model.CustomFieldDefinition.CustomFieldType)
        {
            case CustomFieldTypeEnum.DropDown:
            case CustomFieldTypeEnum.Textbox:
            case CustomFieldTypeEnum.MultiLine:
            case CustomFieldTypeEnum.Numeric:
            case CustomFieldTypeEnum.NegativeNumber:
            case CustomFieldTypeEnum.CommaSeparatedList:
            case CustomFieldTypeEnum.UsStateDropDownList:

            
            #line default
            #line hidden
            
            #line 54 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.DisplayFor(m => m.Text));

            
            #line default
            #line hidden
            
            #line 54 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                  

                break;
            case CustomFieldTypeEnum.CheckBox:

            
            #line default
            #line hidden
            
            #line 57 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.DisplayFor(m => m.Checked));

            
            #line default
            #line hidden
            
            #line 57 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                    

                break;
        }

            
            #line default
            #line hidden
WriteLiteral("        </div>            \r\n    </div>\r\n");

            
            #line 61 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
        }
        else { 

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"custom-field\"");

WriteLiteral(">\r\n");

            
            #line 64 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
         if (Model.CustomFieldDefinition.CustomFieldType == CustomFieldTypeEnum.CheckBox)
        {

            
            #line default
            #line hidden
            
            #line 66 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.CheckBoxFor(m => m.Checked, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
WriteLiteral("            <label");

WriteAttribute("for", Tuple.Create(" for=\"", 1949), Tuple.Create("\"", 1971)
, Tuple.Create(Tuple.Create("", 1955), Tuple.Create<System.Object, System.Int32>(Model.ControlId
, 1955), false)
);

WriteLiteral("><strong>");

            
            #line 67 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                                                   Write(Html.DisplayFor(m => m.Title));

            
            #line default
            #line hidden
WriteLiteral("</strong></label>\r\n");

            
            #line 68 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <strong>");

            
            #line 71 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
               Write(Html.DisplayFor(m => m.Title));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n");

            
            #line 72 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 75 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
         if (!string.IsNullOrEmpty(Model.CustomFieldDefinition.EndUserDescription))
        {

            
            #line default
            #line hidden
WriteLiteral("            <span");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 77 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                           Write(Model.CustomFieldDefinition.EndUserDescription);

            
            #line default
            #line hidden
WriteLiteral("</span>    \r\n");

            
            #line 78 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 80 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
         if (Model.CustomFieldDefinition.CustomFieldType != CustomFieldTypeEnum.CheckBox)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 2460), Tuple.Create("\"", 2514)
, Tuple.Create(Tuple.Create("", 2468), Tuple.Create("field", 2468), true)
, Tuple.Create(Tuple.Create("", 2473), Tuple.Create<System.Object, System.Int32>((Model.Required ? " form-required" : "")
, 2473), false)
);

WriteLiteral(">\r\n\r\n");

            
            #line 83 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
         switch (Model.CustomFieldDefinition.CustomFieldType)
         {
            case CustomFieldTypeEnum.Textbox:

            
            #line default
            #line hidden
            
            #line 86 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 86 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                    
               break;
            case CustomFieldTypeEnum.MultiLine:

            
            #line default
            #line hidden
            
            #line 88 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.TextAreaFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 88 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                    
               break;
            case CustomFieldTypeEnum.CommaSeparatedList:

            
            #line default
            #line hidden
            
            #line 90 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 90 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                    
                if (Model.ClientSideValidation)
                {

            
            #line default
            #line hidden
WriteLiteral("                            <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                                $(document).ready(function () {\r\n                            " +
"        $(\"#");

            
            #line 93 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                          Write(Model.ControlId);

            
            #line default
            #line hidden
WriteLiteral("\").rules(\"add\", { regex: \"^");

            
            #line 93 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                           Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model.CustomFieldDefinition.RegularExpression)));

            
            #line default
            #line hidden
WriteLiteral("$\" });\r\n                                });\r\n                            </script>  " +
"                       \r\n");

            
            #line 96 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                }
                break;
            case CustomFieldTypeEnum.Numeric:


                htmlAttributes.Add("maxlength", "50");
                classes.Add("numeric");

            
            #line default
            #line hidden
            
            #line 102 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 102 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                    
                if (Model.ClientSideValidation)
                {

            
            #line default
            #line hidden
WriteLiteral("                            <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                                $(document).ready(function () {\r\n                            " +
"        $(\"#");

            
            #line 104 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                          Write(Model.ControlId);

            
            #line default
            #line hidden
WriteLiteral("\").rules(\"add\", { regex: \"^[+-]?[0-9]{1,50}$\" });\r\n                                });" +
"\r\n                            </script>                               \r\n");

            
            #line 106 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                }
                break;
            case CustomFieldTypeEnum.NegativeNumber:
                htmlAttributes.Add("maxlength", "50");
                classes.Add("numeric");

            
            #line default
            #line hidden
            
            #line 109 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 109 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                    
                if (Model.ClientSideValidation)
                {

            
            #line default
            #line hidden
WriteLiteral("                            <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                                $(document).ready(function () {\r\n                            " +
"        $(\"#");

            
            #line 111 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                          Write(Model.ControlId);

            
            #line default
            #line hidden
WriteLiteral("\").rules(\"add\", { regex: \"^[+-]?[0-9]+(\\\\");

            
            #line 111 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                              Write(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            
            #line default
            #line hidden
WriteLiteral("[0-9]+)?$\" });                                \r\n                                });" +
"\r\n                            </script>                               \r\n");

            
            #line 113 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                }
                break;
            case CustomFieldTypeEnum.DropDown:

            
            #line default
            #line hidden
            
            #line 115 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(RequestorWebMVC.Models.Extensions.DropDownListHtmlHelper.DropDownListFor(Html, m => m.DropDownItemId, Model.DropDownItems, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 115 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                                  
               break;
            case CustomFieldTypeEnum.UsStateDropDownList:

            
            #line default
            #line hidden
            
            #line 119 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(RequestorWebMVC.Models.Extensions.DropDownListHtmlHelper.DropDownListFor(Html, m => m.DropDownItemId, Model.DropDownItems, GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 119 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                                                                              

                break;
            case CustomFieldTypeEnum.Date:


                classes.Add("datepicker");
                htmlAttributes.Add("type", "text");
                htmlAttributes.Add("style", "min-width:80px");
                htmlAttributes.Add("maxlength", "50");

            
            #line default
            #line hidden
            
            #line 127 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.TextBoxFor(m => m.Date, "{0:d}", GetHtmlAttributes(htmlAttributes, classes)));

            
            #line default
            #line hidden
            
            #line 127 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                                                              

            
            #line default
            #line hidden
WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                            $(document).ready(function () {\r\n                         " +
"       $(\"#");

            
            #line 132 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                      Write(Model.ControlId);

            
            #line default
            #line hidden
WriteLiteral("\").rules(\"add\", { date: true });\r\n                                $(\"#");

            
            #line 133 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                          Write(Model.ControlId);

            
            #line default
            #line hidden
WriteLiteral("\").datepicker();\r\n                            });\r\n                        </script>" +
"\r\n");

            
            #line 135 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                break;
        }

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"error\"");

WriteLiteral(">\r\n");

            
            #line 139 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
         if (Model.CustomFieldDefinition.CustomFieldType == CustomFieldTypeEnum.DropDown ||
                Model.CustomFieldDefinition.CustomFieldType == CustomFieldTypeEnum.UsStateDropDownList)
        {

            
            #line default
            #line hidden
            
            #line 142 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.ValidationMessageFor(m => m.DropDownItemId));

            
            #line default
            #line hidden
            
            #line 142 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                            
        }
        else
        {

            
            #line default
            #line hidden
            
            #line 145 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
       Write(Html.ValidationMessageFor(m => m.Text));

            
            #line default
            #line hidden
            
            #line 145 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
                                                 
        }

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n");

            
            #line 147 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

            
            #line 149 "..\..\Views\Shared\EditorTemplates\CustomFieldInTicketModel.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
