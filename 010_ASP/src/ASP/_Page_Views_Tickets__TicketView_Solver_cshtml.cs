/*
 * Renders the solver panel of a ticket view: a header with a localized label, then either a notice
 * that no solver is set or the solver's user box. The choice rests on the ticket's SolverKey. When
 * it is set, the key is looked up as a user and passed, with the ticket's id and reference, to the
 * shared _UserDisplayBox partial. That partial writes its markup into the panel body ahead of the
 * closing clear div and tags.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Net.Http;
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

using RequestorWebMVC.Models;
using Requestor.Application.Core.Users;




    	
    
    /// <summary>
    /// Binds the class to its view path; the model is a TicketViewModel, and every branch below
    /// reads its TicketViewResult.ticket.
    /// </summary>
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_Solver.cshtml")]
    public class _Page_Views_Tickets__TicketView_Solver_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Solver_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {

WriteLiteral("\r\n<aside");

WriteLiteral(" class=\"block\"");

WriteLiteral(" id=\"ticket-solver-box\"");

WriteLiteral(">\r\n    <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fad fa-user-headset\"");

WriteLiteral("></i> ");

            
            #line 7 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
                                                Write(LocalResources.Tickets._TicketView_Solver.Solver);

            
            #line default
            #line hidden

WriteLiteral("</h2>\r\n    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"solver-box\"");

WriteLiteral(">\r\n");

            
            #line 10 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
            
            
            #line default
            #line hidden
            
            #line 10 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
             // Null and empty SolverKey both count as no solver; Model.TicketViewResult.ticket
             // must be non-null, or this throws NullReferenceException.
             if (String.IsNullOrEmpty(Model.TicketViewResult.ticket.SolverKey))
            {
            
            
            #line default
            #line hidden
WriteLiteral("                \r\n                    <i");

WriteLiteral(" class=\"fad fa-user-alt-slash\"");

WriteLiteral("></i> ");

            
            #line 12 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
                                 Write(LocalResources.Tickets._TicketView_Solver.TheTicketIsWithoutSolver);

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n");

            
            #line 13 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
            }
            else
            {
                // The solver user is fetched by the same SolverKey and passed straight into the
                // display box model.
                var user = MembershipR.GetUserByUserProviderKey(Model.TicketViewResult.ticket.SolverKey);

            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
           // RenderPartial writes the user box directly into the output at this point.
           // Convert.ToInt32 narrows the ticket Id for the model; for example, Id 42 gives 42,
           // while a value beyond Int32 range throws OverflowException.
           Html.RenderPartial("~/Views/Shared/_UserDisplayBox.cshtml", new UserDisplayBoxModel(user, Convert.ToInt32(Model.TicketViewResult.ticket.Id), Model.TicketViewResult.ticket.TicketREF));

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\Tickets\_TicketView_Solver.cshtml"
            }

            
            #line default
            #line hidden

// Both branches rejoin here, so the clear div and closing tags are written whichever way the
// solver test went.
WriteLiteral("            <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n        </div>\r\n    </div>\r\n</aside>\r\n");

        }
    }
}
#pragma warning restore 1591
