#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System.Data.SqlTypes;
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Mvc", "4.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/_ViewStart.cshtml")]
    public partial class _Page_Views__ViewStart_cshtml : System.Web.Mvc.ViewStartPage
    {
        public _Page_Views__ViewStart_cshtml()
        {
        }
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
{
Layout = "~/Views/Shared/_Layout.cshtml";

        }
    }
}
#pragma warning restore 1591
