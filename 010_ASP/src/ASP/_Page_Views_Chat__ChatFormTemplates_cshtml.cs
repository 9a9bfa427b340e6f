/*
 * Emits four templates as script blocks of type text/html, which the browser does not run;
 * client-side data-bind code looks them up by id. formFieldReadonlyTemplate renders a table row.
 * formFieldTemplate renders a list item and picks its inner template by calling
 * $parent.formFieldType2TemplateName. The string and boolean input templates enable themselves
 * from $parents[1].formEditMode, two binding levels up.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System.Web;
    using System.Web.Mvc;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/_ChatFormTemplates.cshtml")]
    public class _Page_Views_Chat__ChatFormTemplates_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Views_Chat__ChatFormTemplates_cshtml()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the running application is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        public override void Execute()
        {
            WriteLiteral("<script");

            WriteLiteral(" type=\"text/html\"");

            WriteLiteral(" id=\"formFieldReadonlyTemplate\"");

            WriteLiteral(">\r\n    <tr>\r\n        <th data-bind=\"text: title\"></th>\r\n        <td data-bind=\"text: value\"></td>\r\n    </tr>\r\n</script>\r\n\r\n<script");

            WriteLiteral(" type=\"text/html\"");

            WriteLiteral(" id=\"formFieldTemplate\"");

            // The asterisk span appears only when the field's required value is truthy; the inner
            // template's name is resolved at bind time for each field.
            WriteLiteral(">\r\n    <li>\r\n        <div class=\"span-title\">\r\n            <strong><span data-bind=\"text: title\"></span><span data-bind=\"visible: required\"> *</span></strong>\r\n        </div>\r\n        <div data-bind=\"template: { name: $parent.formFieldType2TemplateName }\">\r\n        </div>\r\n    </li>\r\n</script>\r\n\r\n<script");

            WriteLiteral(" type=\"text/html\"");

            WriteLiteral(" id=\"stringFormFieldTemplate\"");

            WriteLiteral(">\r\n    <input type='text' data-bind=\"value: value, enable: $parents[1].formEditMode\" />\r\n" +
"</script>\r\n\r\n<script");

            WriteLiteral(" type=\"text/html\"");

            WriteLiteral(" id=\"booleanFormFieldTemplate\"");

            WriteLiteral(">\r\n    <input type='checkbox' data-bind=\"checked: value, enable: $parents[1].formEdi" +
"tMode\" />\r\n</script>");
        }
    }
}
#pragma warning restore 1591
