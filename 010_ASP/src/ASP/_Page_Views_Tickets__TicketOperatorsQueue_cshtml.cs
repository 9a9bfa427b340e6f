/*
 * Renders the operator queue of a ticket view model as a list of clickable name entries, one per
 * operator, inside a wrapping div followed by a div with class clear. Execute writes markup
 * straight to the page output in statement order, so the HTML follows the order of the calls
 * exactly.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Net.Http;
    using System.IO;
    using System.Web;
    using System.Security;
    using System.Web.Hosting;
    using System.Web.Helpers;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Security;
    using System.Web.Routing;
    using System.Web.SessionState;

using Requestor.Application.Core.Users;




    	
    
    /// <summary>
    /// Ties this page class to its view path, so MVC resolves the partial by that path to this
    /// type.
    /// </summary>
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketOperatorsQueue.cshtml")]
    public class _Page_Views_Tickets__TicketOperatorsQueue_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewUserAccessModel>
    {
        public _Page_Views_Tickets__TicketOperatorsQueue_cshtml()
        {
        }
        /// <summary>
        /// The cast throws InvalidCastException if the running application object is not of type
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

            WriteLiteral("<div>\r\n");

            
            #line 3 "..\..\Views\Tickets\_TicketOperatorsQueue.cshtml"
             // A null OperatorsQueue throws here; an empty one leaves only the outer div and the
             // clear div.
             foreach (var c in Model.OperatorsQueue)
            {
            

WriteLiteral("        <div>\r\n            <div");

WriteLiteral(" style=\"float:left;width: 200px;margin-right:10px;\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(" data-userproviderkey=\"");

            
            #line 7 "..\..\Views\Tickets\_TicketOperatorsQueue.cshtml"
                                                         // Write HTML-encodes the key, so quotes in it cannot
                                                         // end the quoted data-userproviderkey attribute
                                                         // early.
                                                         Write(c.UserProviderKey);

            
            #line default
            #line hidden

WriteLiteral("\"");

// The number pairs are character offsets into the view source; a null FullName makes
// WriteAttribute leave the title attribute out.
WriteAttribute("title", Tuple.Create(" title=\"", 331), Tuple.Create("\"", 361)
            
            #line 7 "..\..\Views\Tickets\_TicketOperatorsQueue.cshtml"
                            , Tuple.Create(Tuple.Create("", 339), Tuple.Create<System.Object, System.Int32>(c.FullName
            
            #line default
            #line hidden
, 339), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 9 "..\..\Views\Tickets\_TicketOperatorsQueue.cshtml"
               // The link text shows the last-name-first form, while the tooltip holds FullName.
               Write(c.FullName_LastNameFirst);

            
            #line default
            #line hidden

WriteLiteral("\r\n                </a>\r\n            </div>\r\n        </div>\r\n");

            
            #line 13 "..\..\Views\Tickets\_TicketOperatorsQueue.cshtml"
            }

            
            #line default
            #line hidden

WriteLiteral("</div>\r\n<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(">\r\n\r\n</div>");

        }
    }
}
#pragma warning restore 1591
