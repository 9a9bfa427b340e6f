/*
 * Renders a ticket's information side panel as an HTML aside block. All data comes from the view
 * model's TicketViewResult.ticket, the logged-in user and a few model flags. Execute writes the
 * markup top to bottom: hidden fields and the type heading, then an optional hidden change-type
 * dialog, then a table whose rows each appear only when their data, a permission or a config
 * setting allows. GetTicketSummaryClass supplies the status cell's CSS class. The SLA, priority
 * and vote sections come from partial views rendered with the same model.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Requestor.Application.Core.Config;
    using Requestor.Application.Core.Localization;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    
    
    /// <summary>
    /// Strongly typed page over TicketViewModel, so every Model access below assumes the model and
    /// its TicketViewResult.ticket are non-null.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_TicketInfo_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel> {
        
        /// <summary>
        /// Maps a summary state to a CSS class for the status cell. Only Postponed, Closed and
        /// SolutionApproved get their own class; every other value, including any added to the enum
        /// later, falls through to the queue class.
        /// </summary>
        public string GetTicketSummaryClass(Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum ticketSummaryState) {
            switch (ticketSummaryState) {
                case Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum.Postponed:
                    return "ticket-status-postponed";
                case Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum.Closed:
                    return "ticket-status-closed";
                case Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum.SolutionApproved:
                    return "ticket-status-approved";
                default:
                    return "ticket-status-queue";
            }
        }

        public _Page_Views_Tickets__TicketView_TicketInfo_cshtml() {
        }

        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the application instance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Writes the whole panel in document order, so the order of Write calls here is the order
        /// of elements in the output HTML.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n<aside");

WriteLiteral(" id=\"ticket-info\"");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n\r\n");

WriteLiteral("    ");

// The anonymous object's id replaces the id HiddenFor would derive from the property name, so
// these three hidden inputs get fixed, predictable element ids.
Write(Html.HiddenFor(m => m.HiddenChangeTicketType_ServiceId, new { @id = "hiddenChangeTicketTypeService" }));

WriteLiteral("\r\n");

WriteLiteral("    ");

Write(Html.HiddenFor(m => m.HiddenChangeTicketType_Urgency, new { @id = "hiddenChangeTicketTypeUrgency" }));

WriteLiteral("\r\n");

WriteLiteral("    ");

Write(Html.HiddenFor(m => m.HiddenChangeTicketType_Impact, new { @id = "hiddenChangeTicketTypeImpact" }));

WriteLiteral("\r\n\r\n    <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral(">\r\n");

         // Archived tickets get an extra badge in the header; non-archived tickets render nothing
         // here.
         if (Model.TicketViewResult.ticket.Archived)
        {

WriteLiteral("            <span");

WriteLiteral(" class=\"right archived\"");

WriteLiteral(">");

            Write(LocalResources.Tickets._TicketView.Archived);

WriteLiteral("</span>\r\n");

        }

WriteLiteral("\r\n        <img");

// Class is always "type", with "grayscale" appended for archived tickets; a non-archived ticket
// gets an empty second value, yielding "type ".
WriteAttribute("class", Tuple.Create(" class=\"", 712), Tuple.Create("\"", 785)
, Tuple.Create(Tuple.Create("", 720), Tuple.Create("type", 720), true)
, Tuple.Create(Tuple.Create(" ", 724), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.Archived ? "grayscale" : ""
, 725), false)
);

// The icon path is built from the enum name, e.g. TicketType Incident gives
// "~/Images/Shared/Incident-30.png", which Url.Content resolves against the application root;
// renaming an enum member therefore requires renaming the image file.
WriteAttribute("src", Tuple.Create(" src=\"", 786), Tuple.Create("\"", 890)
, Tuple.Create(Tuple.Create("", 792), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Images/Shared/" + Model.TicketViewResult.ticket.TicketType.ToString() + "-30.png")
, 792), false)
);

WriteLiteral(" />\r\n\r\n");

        // A service request with a subtype is titled by its subtype text; every other ticket,
        // including a service request without a subtype, is titled by its type.
        if (Model.TicketViewResult.ticket.TicketType == TicketTypeEnum.ServiceRequest && Model.TicketViewResult.ticket.TicketSubType.HasValue)
        {
   Write(Languages.GetText(Model.TicketViewResult.ticket.TicketSubType)); 
        }
        else
        {
   Write(Languages.GetText(Model.TicketViewResult.ticket.TicketType)); 
        }

WriteLiteral("    </h2>\r\n\r\n");

        // Together with the inner test, the dialog is emitted for Incident tickets always, and for
        // Change or Problem tickets only when canChangeTicketType is true. A ServiceRequest with
        // canChangeTicketType true passes the outer test but fails the inner one, so nothing is
        // written.
        if (Model.canChangeTicketType || Model.TicketViewResult.ticket.TicketType == TicketTypeEnum.Incident)
        {
            // The negated conjunction is equivalent to "type is Change or type is Problem".
            if (!(Model.TicketViewResult.ticket.TicketType != TicketTypeEnum.Change && Model.TicketViewResult.ticket.TicketType != TicketTypeEnum.Problem) || Model.TicketViewResult.ticket.TicketType == TicketTypeEnum.Incident)
            {

// The dialog and its service-required message are written with the "hidden" class, so they are
// present in the page but not shown on load.
WriteLiteral("            <div");

WriteLiteral(" id=\"dialog-changeTicketType-fromTIC\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                <span>");

                 Write(LocalResources.Tickets._TicketView.SelectService);

WriteLiteral("</span>\r\n");

WriteLiteral("                ");

           // Binds the drop-down to ChangeTicketType_ServiceId, with ChangeTicketType_Services as
           // its options.
           Write(Html.DropDownServiceTreeFor(m => m.ChangeTicketType_ServiceId, Model.ChangeTicketType_Services, new { @id = "ddlChangeTicketTypeService" }));

WriteLiteral("\r\n                <div");

WriteLiteral(" id=\"changeTicketTypeServiceRequired\"");

WriteLiteral(" class=\"hidden valid-error\"");

WriteLiteral(">");

               Write(LocalResources.Tickets._TicketView.ServiceRequired);

WriteLiteral("</div>\r\n            </div>\r\n");

            }
        }

WriteLiteral("\r\n\r\n\r\n    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n        <table");

WriteLiteral(" class=\"th-label-right\"");

WriteLiteral(">\r\n            <tr>\r\n                <th>");

               Write(Languages.GetText(ColumnFieldEnum.TicketState));

WriteLiteral("</th>\r\n                <td>\r\n                    <div");

// Produces e.g. class="ticket-status ticket-status-closed" for a Closed summary state, by
// combining the fixed class with GetTicketSummaryClass.
WriteAttribute("class", Tuple.Create(" class=\"", 2518), Tuple.Create("\"", 2612)
, Tuple.Create(Tuple.Create("", 2526), Tuple.Create("ticket-status", 2526), true)
, Tuple.Create(Tuple.Create(" ", 2539), Tuple.Create<System.Object, System.Int32>(GetTicketSummaryClass(Model.TicketViewResult.ticket.TicketSummaryState)
, 2540), false)
);

WriteLiteral(">\r\n");

                         // This test reads Model.TicketType rather than the ticket's own
                         // TicketType. Non-incident states render as a clickable anchor whose
                         // javascript:void(0) href performs no navigation; incidents get a plain
                         // span.
                         if (Model.TicketType != TicketTypeEnum.Incident)
                        {

WriteLiteral("                            <a");

WriteLiteral(" id=\"aTicketState\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2771), Tuple.Create("\"", 2834)
, Tuple.Create(Tuple.Create("", 2779), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ShowWorkflowDiagram
, 2779), false)
);

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

                                               Write(Languages.GetText(Model.TicketViewResult.ticket.TicketState));

WriteLiteral("</a>\r\n");

                        }
                        else
                        {

WriteLiteral("                            <span>");

                             Write(Languages.GetText(Model.TicketViewResult.ticket.TicketState));

WriteLiteral("</span>\r\n");

                        }

WriteLiteral("                    </div>\r\n\r\n");

                     // The postpone block appears only for states listed in
                     // TicketViewModel.TicketStatesPostpone; other states get no postpone controls
                     // at all.
                     if (TicketViewModel.TicketStatesPostpone.Contains(Model.TicketViewResult.ticket.TicketState))
                    {

WriteLiteral("                        <div");

WriteLiteral(" class=\"postponed-data\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" href=\"javascript:openPostponeDialog()\"");

WriteLiteral(" id=\"PostponedUntilButton\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3486), Tuple.Create("\"", 3545)
, Tuple.Create(Tuple.Create("", 3494), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SetPostponeDate
, 3494), false)
);

// The set-date button gets "hidden" when a postpone date exists, and the text span below gets
// "hidden" when it does not, so exactly one of the two carries that class.
WriteAttribute("class", Tuple.Create(" class=\"", 3546), Tuple.Create("\"", 3651)
, Tuple.Create(Tuple.Create("", 3554), Tuple.Create("btn", 3554), true)
, Tuple.Create(Tuple.Create(" ", 3557), Tuple.Create("btn-default", 3558), true)
, Tuple.Create(Tuple.Create(" ", 3569), Tuple.Create("btn-xs", 3570), true)
, Tuple.Create(Tuple.Create(" ", 3576), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.PostponedUntilUtc.HasValue ? "hidden" : ""
, 3577), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clock-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n                            <span");

WriteLiteral(" id=\"PostponedUntilText\"");

WriteAttribute("class", Tuple.Create(" class=\"", 3764), Tuple.Create("\"", 3847)
, Tuple.Create(Tuple.Create("", 3772), Tuple.Create<System.Object, System.Int32>(!Model.TicketViewResult.ticket.PostponedUntilUtc.HasValue ? "hidden" : ""
, 3772), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            Write(GlobalResources.Global.until);

WriteLiteral("\r\n                                <span");

WriteLiteral(" id=\"PostponeUntilDate\"");

WriteLiteral(">\r\n");

                                 // The date element is always written, but it is filled only when
                                 // a date exists, leaving an empty span otherwise.
                                 if (Model.TicketViewResult.ticket.PostponedUntilUtc.HasValue)
                                {

WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

                                // Converts the stored UTC date into the logged user's time zone
                                // and formats it with "g", the current culture's short date plus
                                // short time pattern.
                                Write(TimeZoneInfo.ConvertTimeFromUtc(Model.TicketViewResult.ticket.PostponedUntilUtc.Value, Model.loggedUser.TimeZone).ToString("g"));

WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

                                }

WriteLiteral("                                </span>\r\n");

                             // Only operators get the change and annul links; other users see the
                             // postponed date read-only.
                             if (Model.loggedUser.IsOperator)
                            {

WriteLiteral("                                    <a");

WriteAttribute("title", Tuple.Create(" title=\"", 4607), Tuple.Create("\"", 4645)
, Tuple.Create(Tuple.Create("", 4615), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Change
, 4615), false)
);

WriteLiteral(" href=\"javascript:openPostponeDialog()\"");
WriteLiteral("><i");
WriteLiteral(" class=\"fa fa-pencil-square-o\"");
WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

WriteLiteral("                                    <a");

WriteAttribute("title", Tuple.Create(" title=\"", 4786), Tuple.Create("\"", 4823)
, Tuple.Create(Tuple.Create("", 4794), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Annul
, 4794), false)
);

WriteLiteral(" href=\"javascript:removePostponeDialog()\"");
WriteLiteral("><i");
WriteLiteral(" class=\"fa fa-trash-o red\"");
WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

                            }

WriteLiteral("                            </span>\r\n                        </div>\r\n");

                    }

WriteLiteral("                </td>\r\n            </tr>\r\n\r\n\r\n");

            // The escalation row exists only for tickets escalated to 2nd-line support. Because
            // the inner test repeats this condition, the "&ndash;" branch below cannot be reached.
            if (Model.TicketViewResult.ticket.FunctionEscalatedTo2ndLineSupport)
            {

WriteLiteral("                <tr>\r\n                    <th>");

Write(Languages.GetText(ColumnFieldEnum.TicketEscalationState));

WriteLiteral("</th>\r\n                    <td>\r\n");

                         if (Model.TicketViewResult.ticket.FunctionEscalatedTo2ndLineSupport)
                        {

WriteLiteral("                            <span");

// The escalated class is applied when the escalation state is InSolution or InQueue, which is what
// the negated conjunction reduces to; any other state gets an empty class value.
WriteAttribute("class", Tuple.Create(" class=\"", 5490), Tuple.Create("\"", 5703)
, Tuple.Create(Tuple.Create("", 5498), Tuple.Create<System.Object, System.Int32>(!(Model.TicketViewResult.ticket.TicketEscalationState != TicketEscalationStateEnum.InSolution && Model.TicketViewResult.ticket.TicketEscalationState != TicketEscalationStateEnum.InQueue) ? "escalated" : ""
, 5498), false)
);

WriteLiteral(">");

                                 Write(Languages.GetText(Model.TicketViewResult.ticket.TicketEscalationState));

WriteLiteral("</span>\r\n");

                        }
                        else
                        {

WriteLiteral("                            <span>&ndash;</span>\r\n");

                        }

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            }

WriteLiteral("\r\n            <tr>\r\n                <th>");

Write(Html.LabelFor(m => m.TicketViewResult.ticket.TicketREF));

WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

               // The reference links to the Show action with the reference as the id route value,
               // so following it reloads the same ticket.
               Write(Html.ActionLink(Model.TicketViewResult.ticket.TicketREF, "Show", new { @id = Model.TicketViewResult.ticket.TicketREF }, new { @title = LocalResources.Tickets._TicketView.clickForRefresh }));

WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");

             // The customer row appears only when the ticket has a customer and a submitter exists
             // whose own customers exclude it. CustomerId.Value requires CustomerId to be set
             // whenever Customer is non-null; otherwise it throws InvalidOperationException.
             if (Model.TicketViewResult.ticket.Customer != null && Model.submitter != null && !Model.submitter.Customers.Select(c=>c.Id).ToList().Contains(Model.TicketViewResult.ticket.CustomerId.Value))
            {

WriteLiteral("                <tr>\r\n                    <th>");

Write(LocalResources.Tickets._TicketView.CustomerOfTicket);

WriteLiteral("</th>\r\n                    <td>\r\n                        <span");

// The name is repeated in the title attribute so the full value appears on hover.
WriteAttribute("title", Tuple.Create(" title=\"", 6771), Tuple.Create("\"", 6823)
, Tuple.Create(Tuple.Create("", 6779), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.Customer.Name
, 6779), false)
);

WriteLiteral(">");

                                                         Write(Model.TicketViewResult.ticket.Customer.Name);

WriteLiteral("</span>\r\n                    </td>\r\n                </tr>\r\n");

            }

WriteLiteral("\r\n\r\n\r\n");

            // Null and empty contact information both suppress the row.
            if (!string.IsNullOrEmpty(Model.TicketViewResult.ticket.ContactInformation))
            {

WriteLiteral("                <tr>\r\n                    <th>");

Write(Html.DisplayNameFor(m => m.TicketViewResult.ticket.ContactInformation));

WriteLiteral("</th>\r\n                    <td>\r\n                        <span");

WriteAttribute("title", Tuple.Create(" title=\"", 7340), Tuple.Create("\"", 7397)
, Tuple.Create(Tuple.Create("", 7348), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.ContactInformation
, 7348), false)
);

WriteLiteral(">");

                                                                            Write(Model.TicketViewResult.ticket.ContactInformation);

WriteLiteral("</span>\r\n                    </td>\r\n                </tr>\r\n");

            }

WriteLiteral("\r\n");

            if (Model.TicketViewResult.ticket.Service != null)
            {
                // The department shown is the service's parent, so ShowDepartment requires
                // Service.Parent to be non-null or rendering throws NullReferenceException.
                if (Model.ShowDepartment)
                {

WriteLiteral("                    <tr>\r\n                        <th>");

 Write(GlobalResources.Global.Department);

WriteLiteral("</th>\r\n                        <td>");

                       Write(Model.TicketViewResult.ticket.Service.Parent.Name);

WriteLiteral("</td>\r\n                    </tr>\r\n");

                }

WriteLiteral("                <tr>\r\n                    <th>\r\n");

WriteLiteral("                        ");

       Write(LocalResources.Tickets._TicketView.Service);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        <span");

WriteAttribute("title", Tuple.Create(" title=\"", 8093), Tuple.Create("\"", 8144)
, Tuple.Create(Tuple.Create("", 8101), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.Service.Name
, 8101), false)
);

WriteLiteral(">");

                                              Write(Model.TicketViewResult.ticket.Service.Name);

WriteLiteral("</span>\r\n                    </td>\r\n                </tr>\r\n");

            }

WriteLiteral("            <tr>\r\n                <th>\r\n");

WriteLiteral("                    ");

Write(Html.DisplayNameFor(m => m.TicketViewResult.ticket.TicketSource));

WriteLiteral("\r\n                </th>\r\n                <td>\r\n");

WriteLiteral("                    ");

Write(Languages.GetText(Model.TicketViewResult.ticket.TicketSource));

WriteLiteral("\r\n");

                     // For tickets from a service mailbox, the mailbox's sender address is
                     // appended in small text after the source name.
                     if (Model.TicketViewResult.ticket.ServiceMailbox != null)
                    {

WriteLiteral("                        <small>(");

                        Write(Model.TicketViewResult.ticket.ServiceMailbox.EmailAddressFrom);

WriteLiteral(")</small>\r\n");

                    }

WriteLiteral("                </td>\r\n            </tr>\r\n");

            if (Model.TicketViewResult.ticket.PortalItem != null)
            {

WriteLiteral("                <tr>\r\n                    <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

       Write(LocalResources.Tickets._TicketView.Portal);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n");

                         // Renders "Category / Item" when a category exists, and just the item
                         // name otherwise; the " /" separator belongs to the category div.
                         if (Model.TicketViewResult.ticket.PortalCategory != null)
                        {

WriteLiteral("                            <div");

WriteLiteral(" class=\"inline\"");

WriteLiteral(">");

                                                                   Write(Model.TicketViewResult.ticket.PortalCategory.Name);

WriteLiteral(" /</div>\r\n");

                        }

WriteLiteral("\r\n                        <div");

WriteLiteral(" class=\"inline\"");

WriteLiteral(">");

                                                Write(Model.TicketViewResult.ticket.PortalItem.Name);

WriteLiteral("</div>\r\n                    </td>\r\n                </tr>\r\n");

            }

WriteLiteral("\r\n");

            // Operators see the row if the ticket has any SLA; other users see it only if at least
            // one SLA is not OperatorsOnly. An empty TicketSlas collection hides the row for
            // everyone.
            if (Model.TicketViewResult.ticket.TicketSlas.Where(x => Model.loggedUser.IsOperator || !x.Sla.OperatorsOnly).Any())
            {

WriteLiteral("                <tr>\r\n                    <th>");

Write(LocalResources.Tickets._TicketView.Sla);

WriteLiteral("</th>\r\n                    <td>\r\n");

                   // RenderPartial without a model argument passes this page's model and view data
                   // to the partial.
                   Html.RenderPartial("_TicketView-Sla");

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            }

WriteLiteral("\r\n");

            // Unlike the SLA and vote sections, no row or header cell is written around this
            // partial, so its output lands directly inside the table.
            if (Model.TicketViewResult.ticket.TicketPriorities.Any())
            {
           Html.RenderPartial("_TicketView-Priority");
            }

WriteLiteral("\r\n");

            // Voting is switched by the application-wide loaded configuration, not by anything on
            // the ticket or user.
            if (RequestorConfig.loadedConfig.ShowVoteForTicket)
            {

WriteLiteral("                <tr>\r\n                    <th>");

Write(LocalResources.Tickets._TicketVotes.Vote);

WriteLiteral("</th>\r\n                    <td>\r\n");

                   Html.RenderPartial("_TicketView-Vote");

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            }

// Closes the table, body div and aside opened at the start of Execute, so every conditional block
// above must stay balanced for the markup to nest correctly.
WriteLiteral("        </table>\r\n    </div>\r\n</aside>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
