/*
 * Razor view page for a CustomColumn model that maps a ticket summary state to a CSS class name
 * for styling and exposes the running application object as global_asax.
 */
#pragma warning disable 1591

namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Security;
    
    #line 1 "..\..\Views\Shared\DisplayTemplates\CustomColumn.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    using Requestor.Domain.Enumerations;
    
    #line 4 "..\..\Views\Shared\DisplayTemplates\CustomColumn.cshtml"
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Application.Core;
    using Requestor.Application.Security.Principal;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Repository;
    using Requestor.Application.Security;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models.ViewModels;
    using Requestor;
    using RequestorWebMVC;
    using Requestor.Application;
    
    public class _Page_Views_Shared_DisplayTemplates_CustomColumn_cshtml : System.Web.Mvc.WebViewPage<CustomColumn>
    {
        /// <summary>
        /// Any state other than Postponed, Approved or Closed, including an undefined enum value,
        /// falls through to the queue class; for example, Closed gives "ticket-status-closed" and
        /// any other state gives "ticket-status-queue".
        /// </summary>
        public string GetTicketSummaryClass(TicketSummaryStateEnum ticketSummaryState)
        {
            switch (ticketSummaryState)
            {
                case TicketSummaryStateEnum.Postponed:
                    return "ticket-status-postponed";

                case TicketSummaryStateEnum.Approved:
                    return "ticket-status-approved";

                case TicketSummaryStateEnum.Closed:
                    return "ticket-status-closed";

                default:
                    return "ticket-status-queue";
            }
        }
        public _Page_Views_Shared_DisplayTemplates_CustomColumn_cshtml()
        {
        }
        /// <summary>
        /// The explicit cast throws InvalidCastException if the current application instance is not
        /// a global_asax, so callers rely on that application class being in use.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
#pragma warning restore 1591
