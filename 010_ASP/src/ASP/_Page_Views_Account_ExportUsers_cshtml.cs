/*
 * Renders a page with a form that posts to the ExportUsers action of the Account controller, built
 * from an ExportUserModel. Execute writes the markup from top to bottom: the localized title,
 * links to check or clear all checkboxes, the validation summary, and an editor and label for Id.
 * After those come editor templates for Fields and SystemFields, each written only when that
 * collection exists and has items, and then a submit button. A closing script defines the
 * SelectAll and UnselectAll functions that the links call when clicked.
 */
namespace ASP {
    #line 1 "..\..\Views\Account\ExportUsers.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Account\ExportUsers.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Account\ExportUsers.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Account\ExportUsers.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Http;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Http.WebHost;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Mvc.Routing;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 16 "..\..\Views\Account\ExportUsers.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 17 "..\..\Views\Account\ExportUsers.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 18 "..\..\Views\Account\ExportUsers.cshtml"
    
    #line default
    #line hidden
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using Microsoft.CSharp.RuntimeBinder;
    
    /// <summary>
    /// View page bound to ExportUserModel; Execute reads that model through Model, which can be
    /// null, so every collection access below is guarded.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/ExportUsers.cshtml")]
    public class _Page_Views_Account_ExportUsers_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.ExportUserModel> {
        
        #line hidden
        public _Page_Views_Account_ExportUsers_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to RequestorWebMVC.global_asax; the cast throws
        /// InvalidCastException if the application is of any other type.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance {
            get {
                return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output order equals the order of the Write and WriteLiteral calls, so moving a call
        /// moves its markup on the page.
        /// </summary>
        public override void Execute() {
            
            #line 1 "..\..\Views\Account\ExportUsers.cshtml"
  
    // The same resource string is written into the h2 heading below, so the stored title and the
    // visible heading always match.
    ViewBag.Title = LocalResources.Account.ExportUsers.ExportUsersTitle;

#line default
#line hidden
WriteLiteral("\r\n\r\n");

            
            #line 5 "..\..\Views\Account\ExportUsers.cshtml"
 // Opening the form writes the form tag, and disposing it at the end of the using block writes the
 // closing tag, so everything up to the submit button is posted; the empty anonymous object adds
 // no route values.
 using (Html.BeginForm("ExportUsers", "Account", new { }, FormMethod.Post, new { id = "ExportForm" }))
{

#line default
#line hidden
WriteLiteral("    <section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-body-export-user\"");

WriteLiteral(">\r\n            <h2>");

            
            #line 8 "..\..\Views\Account\ExportUsers.cshtml"
           Write(LocalResources.Account.ExportUsers.ExportUsersTitle);

#line default
#line hidden
WriteLiteral("</h2>\r\n            <div>\r\n                <a");

// javascript:void(0) keeps the link from navigating, so a click only runs the onclick handler.
WriteLiteral(" href=\"javascript:void(0)\"");

// SelectAll is defined in the script written at the end of the page, which has run by the time a
// user can click.
WriteLiteral(" onclick=\"SelectAll();\"");

WriteLiteral(">");

            
            #line 10 "..\..\Views\Account\ExportUsers.cshtml"
                                                                                   Write(LocalResources.Customer.Export.SelectAll);

#line default
#line hidden
WriteLiteral("</a> / <a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" onclick=\"UnselectAll();\"");

WriteLiteral(">");

            
            #line 10 "..\..\Views\Account\ExportUsers.cshtml"
                                                                                                                                            Write(LocalResources.Customer.Export.UnselectAll);

#line default
#line hidden
WriteLiteral("</a>\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 13 "..\..\Views\Account\ExportUsers.cshtml"
           // Shows model-state errors, for example those added when a posted export is rejected
           // and the page is shown again.
           Write(Html.ValidationSummary());

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 16 "..\..\Views\Account\ExportUsers.cshtml"
           // The editor is written before its label, so the input appears to the left of the label
           // text.
           Write(Html.EditorFor(m => m.Id));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 16 "..\..\Views\Account\ExportUsers.cshtml"
                                    Write(Html.LabelFor(m => m.Id));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 18 "..\..\Views\Account\ExportUsers.cshtml"
             // Conditions are checked left to right and stop at the first false one, so
             // Model.Fields is never read on a null Model and Any() is never called on null
             // Fields; an empty list writes nothing.
             if (Model != null && Model.Fields != null && Model.Fields.Any())
            {
                
            
            #line default
            #line hidden
            
            #line 20 "..\..\Views\Account\ExportUsers.cshtml"
           Write(Html.EditorFor(m => m.Fields));

            
            #line default
            #line hidden
            
            #line 20 "..\..\Views\Account\ExportUsers.cshtml"
                                              
            }

#line default
#line hidden
WriteLiteral("            ");

            
            #line 21 "..\..\Views\Account\ExportUsers.cshtml"
             // Checked independently of Fields, so either list, both or neither may be shown.
             if (Model != null && Model.SystemFields != null && Model.SystemFields.Any())
            {
                
            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\Account\ExportUsers.cshtml"
           Write(Html.EditorFor(m => m.SystemFields));

            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\Account\ExportUsers.cshtml"
                                                    
            }

#line default
#line hidden
WriteLiteral("        </div>\r\n    </section>\r\n");

WriteLiteral("    <button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-upload\"");

WriteLiteral("></i> ");

            
            #line 28 "..\..\Views\Account\ExportUsers.cshtml"
                     Write(LocalResources.Customer.Export.ExportButton);

#line default
#line hidden
// The closing brace after this ends the using block, which closes the form just after the button.
WriteLiteral("\r\n    </button>\r\n");

            
            #line 30 "..\..\Views\Account\ExportUsers.cshtml"
}

#line default
#line hidden


// Both functions select every checkbox in the whole document, not only those inside ExportForm.
// They need jQuery's $ and prop to be available when a link is clicked.
WriteLiteral("\r\n\r\n<script>\r\n    function SelectAll() {\r\n        $(\"input[type=\'checkbox\']\").prop(\'che" +
"cked\', true);\r\n    }\r\n\r\n    function UnselectAll() {\r\n        $(\"input[type=\'chec" +
"kbox\']\").prop(\'checked\', false);\r\n    }\r\n</script>");

        }
    }
}
