/*
 * Renders the create-or-edit form for a portal category and posts it by AJAX to the SaveCategory
 * action. Hidden fields send Id, IsNew and PortalId back with the post, beside the visible
 * parent-category tree dropdown, the name textbox and a color text input with preset color
 * swatches. A successful response triggers the client function OnSaveCategoryAjaxSuccess(data). A
 * script placed after the form runs when the document is ready: it starts a color picker on each
 * color input and calls SearchableCombos().
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.Helpers;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Trirand.Web.Mvc;
    using System.Web.UI;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Models;
    
    
    ///<summary>
    ///_Page_Areas_Admin_Views_Portals__NewOrEditCategory_cshtml
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Portals/_NewOrEditCategory.cshtml")]
    public class _Page_Areas_Admin_Views_Portals__NewOrEditCategory_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.PortalNewOrEditCategory> {
        public _Page_Areas_Admin_Views_Portals__NewOrEditCategory_cshtml() {
        }
        /// <summary>
        /// Casts Context.ApplicationInstance to global_asax, so reading it throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        #line hidden
        /// <summary>
        /// The form opened by the using statement is closed when that block disposes. Every field
        /// written inside the braces lands inside the form, while the trailing script is written
        /// after the closing form tag.
        /// </summary>
        public override void Execute() {
            #line 1 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"

            // routeValues is null, so the form posts to SaveCategory on the current controller.
            // The OnSuccess string is client script run with the response as data, and the id
            // SaveEditCategory gives scripts a handle on this form.
            using (Ajax.BeginForm("SaveCategory", null, new AjaxOptions {HttpMethod = @"Post",InsertionMode = InsertionMode.Replace,OnSuccess = @"OnSaveCategoryAjaxSuccess(data)"}, new { @class="form-horizontal", id="SaveEditCategory", style="width:900px"})) {

            #line 2 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
// Id, IsNew and PortalId are not editable, so these hidden inputs are the only way their values
// travel back with the post.
Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden

            #line 3 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
Write(Html.HiddenFor(m => m.IsNew));

            
            #line default
            #line hidden

            #line 4 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
Write(Html.HiddenFor(m => m.PortalId));

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            #line 6 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
   // Passing true excludes property-level errors, so this summary shows only model-level errors;
   // property errors appear under each field through ValidationMessageFor.
   Write(Html.ValidationSummary(true));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

// The label's for value is a literal, so it only links to the dropdown while the control's id
// stays "ParentId".
WriteLiteral(" for=\"ParentId\"");

WriteLiteral(">");

            
            #line 8 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
                                                            Write(LocalResources.Administration.Portals._NewOrEditCategory.Parent);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 10 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
       // Options are built from Model.PortalCategoriesModel using the Children, Id and Value
       // selectors, and the edited category's Model.Id is passed as well. The attributes are given
       // as a dictionary because a C# anonymous property cannot be named data-placeholder. The
       // placeholder is fixed literal text, not a resource string like the other labels.
       Write(Html.DropDownListTreeFor(m => m.ParentId, Model.PortalCategoriesModel, m => m.Children, m => m.Id, m => m.Value, Model.Id, new Dictionary<string, object> { { "class", "searchableAllowClear100" }, { "data-placeholder", "Žádná" } }, true));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 12 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
           Write(Html.ValidationMessageFor(m => m.ParentId));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

// for="Name" matches the id that TextBoxFor gives the Name property, so clicking the label focuses
// the textbox.
WriteLiteral(" for=\"Name\"");

WriteLiteral(">");

            
            #line 17 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
                                                   Write(GlobalResources.Global.Name);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 19 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
       // The "required" CSS class is plain markup for client script; server-side rules come from
       // the model's metadata and show up in the ValidationMessageFor below.
       Write(Html.TextBoxFor(m => m.Name, new {@class = "form-control required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 21 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
           Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

// This label has no for attribute, so clicking it does not focus the color input.
WriteLiteral(" class=\"control-label col-md-3\"");

WriteLiteral(">");

            
            #line 26 "..\..\Areas\Admin\Views\Portals\_NewOrEditCategory.cshtml"
                                      Write(GlobalResources.Global.Color);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class='table-color-change'");

WriteLiteral("><input");

WriteLiteral(" type='text'");

WriteLiteral(" class='required input-text radius colorSelector-input'");

// The id CategoryColor is the value each swatch's data-id points to, while name="Color" is what
// binds the posted text to the model's Color property.
WriteLiteral(" id=\"CategoryColor\"");

WriteLiteral(" name=\"Color\"");

WriteLiteral(" maxlength='32'");

// Writes value='...' holding Model.Color, attribute-encoded. When Model.Color is null, the whole
// value attribute is left out.
WriteAttribute("value", Tuple.Create(" value='", 1862), Tuple.Create("'", 1882)
           , Tuple.Create(Tuple.Create("", 1870), Tuple.Create<System.Object, System.Int32>(Model.Color
, 1870), false)
);

// The colorSelector div sits right after the input, inside the same table-color-change wrapper.
WriteLiteral(" /><div");

WriteLiteral(" class='colorSelector'");

WriteLiteral("><div></div></div></div>\r\n            <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                <div");

// Each swatch carries its color twice, once in data-color and once in the inline background style.
// Both must be changed together, and data-id must keep naming the CategoryColor input.
WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FF9900\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#FF9900\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FECB6F\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#FECB6F\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#910A19\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#910A19\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#55ABE5\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#55ABE5\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#5FBE7D\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#5FBE7D\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#E48BB5\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#E48BB5\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#A895E2\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#A895E2\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#F07D88\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#F07D88\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#FFF100\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#FFF100\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"color-small-box cursor_pointer inline\"");

WriteLiteral(" data-color=\"#CC0066\"");

WriteLiteral(" data-id=\"CategoryColor\"");

WriteLiteral(" style=\"background-color:#CC0066\"");

// Closes the swatch row, the col-md-9 cell and the form-group; the form itself closes when the
// using block ends right after this.
WriteLiteral("></div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");

            }

// jQuery runs a ready callback right away if the document has already loaded. InitColorPicker
// receives each .colorSelector-input one at a time as a jQuery object, and SearchableCombos() is
// then called once.
WriteLiteral("\r\n<script>\r\n    $(document).ready(function () {\r\n        $(\".colorSelector-input\").ea" +
"ch(function () {\r\n            InitColorPicker($(this));\r\n        });\r\n\r\n        Search" +
"ableCombos();\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591
