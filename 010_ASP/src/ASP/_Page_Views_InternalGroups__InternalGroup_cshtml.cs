/*
 * Renders the shared fields of an internal group form and picks one of two layouts by whether the
 * model has an AdUserGroupId. A group without one gets an editable name with its validation
 * message and a description box. A group with one gets its name as a hidden field plus a link to
 * the Active Directory group's detail page, and no description field. Both layouts post
 * AdUserGroupId back as a hidden field and share a colour input with ten preset swatches, which
 * the closing script wires to the input and to InitColorPicker.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using RequestorWebMVC.Controllers;
    
    #line 3 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
    
    #line default
    #line hidden
    using MvcSiteMapProvider.Web.Html.Models;
    using Trirand.Web.Mvc;
    
    public class _Page_Views_InternalGroups__InternalGroup_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.InternalGroupModel>
    {
        public _Page_Views_InternalGroups__InternalGroup_cshtml()
        {
        }
        /// <summary>
        /// Casts the current request's application object to global_asax, throwing
        /// InvalidCastException if it is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the fields in order and emits no form tag, so the values are posted only inside a
        /// form supplied by whatever renders this view.
        /// </summary>
        public override void Execute()
        {
            
            #line 1 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
// Posts AdUserGroupId back unchanged, so after a submit or a redisplay the same branch below is
// chosen again.
Write(Html.HiddenFor(m => m.AdUserGroupId));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 4 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
Write(Html.LabelFor(m => m.Name, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

            
            #line 6 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
 // A null or empty AdUserGroupId selects the editable layout; any other value, even whitespace,
 // selects the read-only Active Directory layout.
 if (String.IsNullOrEmpty(Model.AdUserGroupId))
{

            
            #line default
            #line hidden
            
            #line 8 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
   Write(Html.TextBoxFor(m => m.Name, new {  @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 10 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
       // Shows the model-state error for Name next to the text box when validation fails.
       Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 12 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
}
else
{
            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
   // The name cannot be edited here, yet the hidden field keeps it in the post so the bound model
   // still carries it.
   Write(Html.HiddenFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"form-control-static\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 18 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
       // Links the name to AdUserGroupDetail in the Admin area with the AD group id; ActionLink
       // HTML-encodes the name, and the null argument adds no HTML attributes.
       Write(Html.ActionLink(Model.Name, "AdUserGroupDetail", "AdUserGroups", new { area = "Admin", id = Model.AdUserGroupId }, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 20 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n");

            
            #line 24 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
 // Uses the same test as above, so the description is offered only for groups not tied to Active
 // Directory, and an AD group posts no Description field.
 if (String.IsNullOrEmpty(Model.AdUserGroupId))
{

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 26 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
   Write(Html.LabelFor(m => m.Description, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 28 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
       Write(Html.TextAreaFor(m => m.Description, new {  @class="form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n");

            
            #line 31 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">");

            
            #line 38 "..\..\Views\InternalGroups\_InternalGroup.cshtml"
                               // A plain label rather than LabelFor, so it has no for attribute
                               // tying it to the Color input.
                               Write(GlobalResources.Global.Color);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\'table-color-change\'");

WriteLiteral("><input");

WriteLiteral(" type=\'text\'");

WriteLiteral(" class=\'required input-text radius colorSelector-input\'");

WriteLiteral(" id=\"Color\"");

WriteLiteral(" name=\"Color\"");

WriteLiteral(" maxlength=\'32\'");

// The input's name and id are both Color, so model binding fills Color and the scripts find it by
// #Color; the current colour is written HTML-encoded into the value attribute, and maxlength caps
// typed input at 32 characters.
WriteAttribute("value", Tuple.Create(" value=\'", 1408), Tuple.Create("\'", 1428)
, Tuple.Create(Tuple.Create("", 1416), Tuple.Create<System.Object, System.Int32>(Model.Color
, 1416), false)
);

WriteLiteral(" /><div");

WriteLiteral(" class=\'colorSelector\'");

WriteLiteral("><div></div></div></div>\r\n        <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

// Each swatch holds its colour twice: data-color is what the click handler copies into the input,
// and the inline background displays it, so the two must match.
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

WriteLiteral("></div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");

// Clicking a swatch writes its data-color into #Color and then triggers change, because setting
// the value by script raises no change event and any change listeners on the input would otherwise
// not run; on ready every .colorSelector-input is passed to InitColorPicker.
WriteLiteral("<script>\r\n    $(document).ready(function () {\r\n        $(\".color-small-box" +
"\").click(function () {\r\n            $(\"#Color\").val($(this).data(\"color\"));\r\n   " +
"         $(\"#Color\").trigger(\"change\");\r\n        });\r\n\r\n        $(\".colorSelector-i" +
"nput\").each(function () {\r\n            InitColorPicker($(this));\r\n        });\r\n    });" +
"\r\n</script>");

        }
    }
}
#pragma warning restore 1591
