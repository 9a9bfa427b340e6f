/*
 * Renders a div with class "well" holding the localized no-role message from LocalResources,
 * writing the markup as literal text around an encoded resource string.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;

    public class _Page_Views_Desktop_NoRole_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Views_Desktop_NoRole_cshtml()
        {
        }


        /// <summary>
        /// The cast throws InvalidCastException if the running application object is not a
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

WriteLiteral("<div");

WriteLiteral(" class=\"well\"");

WriteLiteral(">");

            
            #line 7 "..\..\Views\Desktop\NoRole.cshtml"
   // Write HTML-encodes the resource text, unlike the WriteLiteral calls, which emit markup
   // unchanged.
   Write(LocalResources.Desktop.NoRole.YouHaveNoRole);

            
            #line default
            #line hidden
// Closes the div opened by the first three literal writes.
WriteLiteral("</div>\r\n");

        }
    }
}
#pragma warning restore 1591
