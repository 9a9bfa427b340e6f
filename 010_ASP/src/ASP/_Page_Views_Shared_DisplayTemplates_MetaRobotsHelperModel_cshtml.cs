/*
 * Writes a robots meta tag for the current site-map node from MvcSiteMapProvider's
 * MetaRobotsHelperModel. The tag appears only when the model has a current node whose
 * MetaRobotsContent is non-empty; otherwise only a newline is written. The tag is emitted in
 * pieces: opening literal, fixed name attribute, content attribute from the node, then the
 * self-closing end.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using Microsoft.AspNet.Identity;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Newtonsoft.Json;
    using Requestor;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Requestor.Domain.Repository;
    using Trirand.Web.Mvc;
    
    
    public class _Page_Views_Shared_DisplayTemplates_MetaRobotsHelperModel_cshtml : System.Web.Mvc.WebViewPage<MvcSiteMapProvider.Web.Html.Models.MetaRobotsHelperModel> {
        public _Page_Views_Shared_DisplayTemplates_MetaRobotsHelperModel_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("\n");

            
            #line 1 "..\..\Views\Shared\DisplayTemplates\MetaRobotsHelperModel.cshtml"
 // Both checks matter: a null node would throw on the property read, and an empty value would
 // yield a tag with a blank content attribute.
 if (Model.CurrentNode != null && !String.IsNullOrEmpty(Model.CurrentNode.MetaRobotsContent))
 {

            
            #line default
            #line hidden
WriteLiteral("    <meta");

WriteLiteral(" name=\"robots\"");

// The node's value goes in with the literal flag false, so it is written through the page's
// encoding rather than as raw markup.
WriteAttribute("content", Tuple.Create(" content=\"", 253), Tuple.Create("\"", 299)
            
            #line 3 "..\..\Views\Shared\DisplayTemplates\MetaRobotsHelperModel.cshtml"
, Tuple.Create(Tuple.Create("", 263), Tuple.Create<System.Object, System.Int32>(Model.CurrentNode.MetaRobotsContent
            
            #line default
            #line hidden
            , 263), false)
);

WriteLiteral(" />\n");

            
            #line 4 "..\..\Views\Shared\DisplayTemplates\MetaRobotsHelperModel.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
