/*
 * Renders one column entry as an inline checkbox label bound to a ColumnModel. Execute writes the
 * markup top to bottom: two hidden inputs that carry the column's Index and Type back with a form
 * post, an arrows icon, a checkbox for Selected, and caption text looked up from the Type.
 */
#pragma warning disable 1591
using System;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using RequestorWebMVC;

#line 2 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
using System.Web.Mvc.Html;

#line default
#line hidden

#line 3 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
using System.Web.Script.Serialization;

#line default
#line hidden

#line 4 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
using Requestor.Application.Security;

#line default
#line hidden

#line 5 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"

#line default
#line hidden

#line 6 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
using Requestor.Domain.Model.Enumerations;

#line default
#line hidden

#line 7 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"

#line default
#line hidden

#line 8 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"

#line default
#line hidden

#line 9 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
using RequestorWebMVC.Areas.Admin.Models;

#line default
#line hidden

#line 10 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
using Requestor.Application.Core.Localization;

#line default
#line hidden

namespace ASP
{
    public class _Page_Views_Shared_EditorTemplates_ColumnModel_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.ColumnModel>
    {
        public _Page_Views_Shared_EditorTemplates_ColumnModel_cshtml()
        {
        }
        /// <summary>
        /// The explicit cast throws InvalidCastException if the running application object is not a
        /// global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("<label");

WriteLiteral(" class=\"checkbox-inline column\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

 
#line hidden
#line 17 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
// The input's name and value come from Index, and the anonymous object adds the CSS class "index"
// to that input.
Write(Html.HiddenFor(m => m.Index, new { @class = "index" }));


#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("    ");

 
#line hidden
#line 18 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
// Posting Type back keeps it on the bound model, and the same value also selects the caption text
// written below.
Write(Html.HiddenFor(m => m.Type));


#line default
#line hidden

WriteLiteral("\r\n    <i");

WriteLiteral(" class=\"fa fa-fw fa-arrows handle\"");

WriteLiteral(" style=\"margin-right: 20px;\"");

WriteLiteral("></i>\r\n");

WriteLiteral("    ");

 
#line hidden
#line 24 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
// CheckBoxFor also emits a hidden input with the value false, so an unchecked box still posts
// Selected as false instead of omitting it.
Write(Html.CheckBoxFor(m => m.Selected));


#line default
#line hidden

WriteLiteral(" ");

 
#line hidden
#line 24 "..\..\Areas\Admin\Views\Shared\EditorTemplates\ColumnModel.cshtml"
                              // The caption is whatever Languages.GetText returns for Type, and
                              // Write HTML-encodes it before output.
                              Write(Languages.GetText(Model.Type));


#line default
#line hidden

WriteLiteral("\r\n</label>");

        }
    }
}
#pragma warning restore 1591
