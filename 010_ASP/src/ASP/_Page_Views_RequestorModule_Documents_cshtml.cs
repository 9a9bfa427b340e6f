/*
 * Renders the administration page for the documents module. It sets the page title, then opens a
 * POST form aimed at the Documents action of RequestorModule. Inside the form it renders the
 * _AllUsersBase partial with the access settings, followed by a Save submit button and a Back link
 * to Administration/RequestorModules. The partial gets no model argument, so it receives this
 * page's DocumentsModuleModel. That model must therefore be usable as the partial's
 * RequestorModuleAllUsersModel, and the partial's fields post back inside this form.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Enumerations;
    
    #line 2 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models.Administration;
    using Requestor.Domain.Model;
    
    /// <summary>
    /// Typed view page over DocumentsModuleModel.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Views_RequestorModule_Documents_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.DocumentsModuleModel>
    {
        public _Page_Views_RequestorModule_Documents_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page. The title is set before any output, and the form wraps everything
        /// that must be submitted.
        /// </summary>
        public override void Execute()
        {
            
            #line 5 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
  
    // The same resource string also serves as the page's h2 heading, so the two always match.
    ViewBag.Title = LocalResources.RequestorModule.Documents.Title;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n");

            
            #line 10 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
// The using block disposes the form at its end, which writes the closing form tag. The partial's
// inputs and the submit button sit inside the block, so they are part of the POST to Documents.
using (Html.BeginForm("Documents", "RequestorModule", FormMethod.Post))
{

            
            #line default
            #line hidden
WriteLiteral("    <section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\r\n            <h2>");

            
            #line 16 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
           Write(LocalResources.RequestorModule.Documents.Title);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

            
            #line 18 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
            
            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
       // RenderPartial writes straight into the page output rather than returning a string. With
       // no model argument it passes along the current Model and ViewData.
       Html.RenderPartial("_AllUsersBase");

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n            <br />\r\n\r\n        </div>\r\n\r\n    </section>\r\n");

WriteLiteral("    <div>\r\n        <input");

WriteLiteral(" type=\"submit\"");

// Builds the submit button's value attribute from the localized Save text. The false flag marks
// the value as non-literal, so it is HTML-encoded on output.
WriteAttribute("value", Tuple.Create(" value=\"", 569), Tuple.Create("\"", 605)
            
            #line 27 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
, Tuple.Create(Tuple.Create("", 577), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Save
            
            #line default
            #line hidden
, 577), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n");

WriteLiteral("        ");

            
            #line 28 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
   // Writes a plain GET link, so following it leaves the page without posting the form and nothing
   // is saved. The @ in @class is needed because class is a C# keyword.
   Write(Html.ActionLink(GlobalResources.Global.Back, "RequestorModules", "Administration", null, new { @class = "button-blue" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");

            
            #line 30 "..\..\Views\LocalResources_RequestorModule\Documents.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
