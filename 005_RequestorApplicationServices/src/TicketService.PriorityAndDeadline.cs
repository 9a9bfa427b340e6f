/*
 * Changes a ticket's priority, risk probability and impact, and deadline, and records each change
 * as a system message on the ticket. Priority changes also write a user activity event, save
 * through the unit of work and refresh the ticket's active SLAs. Three InsertUserMessage overloads
 * fill in defaults and pass everything to a fuller overload. ProcessMessage turns an HTML or
 * plain-text body into a result with cleaned HTML, extracted image resources and a plain-text
 * version.
 */
namespace Requestor.Application.Services
{
    #region Using

    using Requestor.Application.Core;
    using Requestor.Application.Core.Emails;
    using Attachment = Requestor.Domain.Model.DataTypes.Attachment;
    using Requestor.Application.Core.Utils;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.DataTypes;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Model.OperationMessages;
    using Requestor.Domain.Repository;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;

    #endregion

    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// Handles the two priority types separately. A simple priority swaps in a new named value.
        /// A matrix priority takes urgency and impact from the matrix record that matches the
        /// requested pair. If nothing changed, it returns an Information message before anything is
        /// logged or saved. Otherwise it records old and new value names, saves, refreshes SLAs and
        /// returns a Success message.
        /// </summary>
        public OperationMessage ChangeTicketPriority(int ticketId, int priorityId, int? priorityUrgencyId, int? priorityImpactId, int? priorityValueId, string userFullName, string userProviderKey)
        {
            var nowUtc = DateTime.UtcNow;

            var ticket = GetTicket(ticketId);

            // Single throws if the ticket has no priority with this id, or has more than one.
            var ticketPriority = ticket.TicketPriorities.Single(x => x.PriorityId == priorityId);
            // The priority definition is loaded from the repository so its values, matrix records
            // and name can be read.
            var priority = _priorityRepository.Get(priorityId);

            // Stays "-" when no name is found, for example when the ticket's current urgency and
            // impact match no matrix record.
            var oldValue = "-";
            var newValue = "-";

            if (ticketPriority.Priority.PriorityType == PriorityTypeEnum.SimplePriority)
            {
                oldValue = ticketPriority.PriorityValue.Name;

                // Single throws if the requested value id is null or is not one of this priority's
                // values.
                var newPriorityValue = priority.PriorityValues.Single(x => x.Id == priorityValueId);

                newValue = newPriorityValue.Name;

                ticketPriority.PriorityValue = newPriorityValue;

                // This early return comes before InsertSysMessage and SaveChanges, so an unchanged
                // value leaves no message, no event and no saved changes from this call.
                if (ticketPriority.PriorityValueId == priorityValueId)
                {
                    return new OperationMessage("Hodnota priority nebyla změněna.", MessageType.Information);
                }
            }
            else if (ticketPriority.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix)
            {
                // Finds the cell for the ticket's current urgency and impact. A missing cell
                // leaves oldValue as "-". Two matching cells would throw.
                var oldPriorityMatrixRecord = ticketPriority.Priority.PriorityMatrixRecords.SingleOrDefault(x => x.PriorityUrgencyId == ticketPriority.PriorityUrgencyId && x.PriorityImpactId == ticketPriority.PriorityImpactId);

                if (oldPriorityMatrixRecord != null)
                {
                    oldValue = oldPriorityMatrixRecord.PriorityValue.Name;
                }

                var newPriorityMatrixRecord = priority.PriorityMatrixRecords.SingleOrDefault(x => x.PriorityUrgencyId == priorityUrgencyId && x.PriorityImpactId == priorityImpactId);

                // When no record matches the requested urgency and impact, the ticket keeps its
                // old pair and newValue stays "-". The change is still recorded below.
                if (newPriorityMatrixRecord != null)
                {
                    ticketPriority.PriorityUrgency = newPriorityMatrixRecord.PriorityUrgency;
                    ticketPriority.PriorityImpact = newPriorityMatrixRecord.PriorityImpact;

                    newValue = newPriorityMatrixRecord.PriorityValue.Name;

                    // Urgency and impact are assigned before this comparison, so it checks the ids
                    // the ticket reports after the assignment.
                    if (ticketPriority.PriorityUrgencyId == priorityUrgencyId && ticketPriority.PriorityImpactId == priorityImpactId)
                    {
                        return new OperationMessage("Hodnoty naléhavosti a dopadu nebyly změněny.", MessageType.Information);
                    }
                }
            }

            // The system message carries the priority name and the old and new value names, which
            // are the same strings passed to the activity event below.
            InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketPriorityChanged, false, userFullName, userProviderKey, priority.Name, null, oldValue, null, newValue);

            // LOG UŽIVATELSKÉ AKTIVITY

            _eventService.InsertUserActivityLog(new Event() { DateAddUTC = DateTime.UtcNow, TicketSubject = ticket.Subject, TicketRef = ticket.TicketREF, UserProviderKey = userProviderKey, TicketId = ticket.Id, Type = EventTypeEnum.ChangePriority, PriorityName = priority.Name, OldValue = oldValue, NewValue = newValue });

            _unitOfWork.SaveChanges();

            // SLAs are refreshed only after SaveChanges, with the priority already updated on the
            // ticket.
            _slaService.RefreshActiveTicketSlas(ticket);

            return new OperationMessage("OK", MessageType.Success);
        }

        public void ChangeRiskCategory(string ticketREF, string operatorFullName, string operatorUserProviderKey, ProbabilityEnum? probability, ImpactEnum? impact)
        {
            var nowUtc = DateTime.UtcNow;

            var ticket = GetTicket(ticketREF);

            // Reading .Value throws if the ticket has no risk category at this point.
            var oldRiskCategory = (int)ticket.ChangeRiskCategory.Value;

            // Either argument may be null, which clears that part of the risk assessment.
            ticket.ChangeRiskProbability = probability;
            ticket.ChangeImpact = impact;

            _ticketRepository.Update(ticket);

            // Old and new categories go into the message as integer strings. The new one is read
            // after probability and impact are assigned, so it shows the category as it stands
            // after the update.
            InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketRiskCategoryChanged, false, operatorFullName, operatorUserProviderKey, oldRiskCategory.ToString(), null, ((int)ticket.ChangeRiskCategory.Value).ToString(), null);
     
        }

        public void ChangeDeadline(string ticketREF, string operatorFullName, string operatorUserProviderKey, DateTime? deadlineUTC)
        {
            var ticket = GetTicket(ticketREF);

            // Passing null removes the deadline.
            ticket.DeadlineUTC = deadlineUTC;

            _ticketRepository.Update(ticket);

            // A set deadline is shown as "yyyy-MM-dd HH:mm UTC". A removed one is shown as a dash.
            InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketDeadlineChanged, false, operatorFullName, operatorUserProviderKey, ticket.DeadlineUTC.HasValue ? String.Format("{0:yyyy-MM-dd HH:mm} UTC", ticket.DeadlineUTC.Value) : "–", null);

        }

        public int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string body, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, TicketUserMessageSourceEnum source, List<Attachment> attachments, ActionInterfaceSourceEnum actionInterfaceSource, string exceptConnectionId = null)
        {
            // Uses the html flag to put the single body in the HTML or the plain-text slot,
            // leaving the other null. The delivered-email fields get null and sentViaOutboundEmail
            // is false.
            return InsertUserMessage(ticketId, submitterKey, submitterFullName, submitterNoteBesideName, operatorKey, subject, !html ? body : null, html ? body : null, html, firstMessage, isPrivate, isForwarded, isMobileDevice, source, attachments, null, null, null, null, null, null, false, null, null, null, null, null, actionInterfaceSource, exceptConnectionId);
        }

        public int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string body, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, TicketUserMessageSourceEnum source, List<Attachment> attachments, bool sentViaOutboundEmail, int? serviceMailBoxId, string sentViaOutboundEmailFrom, string[] sentViaOutboundEmailTo, string[] sentViaOutboundEmailCc, string[] sentViaOutboundEmailBcc, ActionInterfaceSourceEnum actionInterfaceSource, string exceptConnectionId = null)
        {
            // Same body routing as above, but passes on the outbound-email settings and recipients
            // instead of defaulting them.
            return InsertUserMessage(ticketId, submitterKey, submitterFullName, submitterNoteBesideName, operatorKey, subject, !html ? body : null, html ? body : null, html, firstMessage, isPrivate, isForwarded, isMobileDevice, source, attachments, null, null, null, null, null, null, sentViaOutboundEmail, serviceMailBoxId, sentViaOutboundEmailFrom, sentViaOutboundEmailTo, sentViaOutboundEmailCc, sentViaOutboundEmailBcc, actionInterfaceSource, exceptConnectionId);
        }

        public int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string bodyPlaintext, string bodyHtml, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, TicketUserMessageSourceEnum source, List<Attachment> attachments, string deliveredEmailUniqueId, EmailAddressWithFriendlyName deliveredEmailFrom, EmailAddressWithFriendlyName[] deliveredEmailTo, EmailAddressWithFriendlyName[] deliveredEmailReplyTo, EmailAddressWithFriendlyName[] deliveredEmailCC, EmailAddressWithFriendlyName[] deliveredEmailBcc, ActionInterfaceSourceEnum actionInterfaceSource, string exceptConnectionId = null)
        {
            // The caller supplies both bodies and the delivered-email metadata. Outbound sending
            // is turned off and its fields are null.
            return InsertUserMessage(ticketId, submitterKey, submitterFullName, submitterNoteBesideName, operatorKey, subject, bodyPlaintext, bodyHtml, html, firstMessage, isPrivate, isForwarded, isMobileDevice, source, attachments, deliveredEmailUniqueId, deliveredEmailFrom, deliveredEmailTo, deliveredEmailReplyTo, deliveredEmailCC, deliveredEmailBcc, false, null, null, null, null, null, actionInterfaceSource, exceptConnectionId);
        }

        /// <summary>
        /// Runs the HTML through trimming, sanitizing, local KB link substitution and two
        /// image-to-CID conversions, in that order. Images become entries in Resources.
        /// HtmlSanitized is true only if every step succeeds.
        /// </summary>
        private ProcessMessageResult ProcessMessage(string bodyHtml, string bodyPlaintext)
        {
            var message = new ProcessMessageResult();

            message.HtmlSanitized = false;

            message.Resources = new List<Attachment>();

            // A null or empty HTML body falls through to the plain-text branch.
            if (!String.IsNullOrEmpty(bodyHtml))
            {
                try
                {
                    bodyHtml = StringUtils.TrimEmptyHtmlParagraphs(bodyHtml);

                    bodyHtml = EmailStringUtils.HtmlSanitize(bodyHtml);

                    bodyHtml = StringUtils.FindLocalKbAndReplaceWithSpecialConstant(bodyHtml);

                    bodyHtml = EmailStringUtils.InlineImages2EmailCidImages(bodyHtml, ref message.Resources); // nejdříve KB a pak CID

                    bodyHtml = EmailStringUtils.GetEmbeddedImages2Cids(bodyHtml, ref message.Resources);

                    message.BodyHtml = bodyHtml;

                    message.IsHtml = true;
                    message.HtmlSanitized = true;
                }
                catch (Exception)
                {
                    message.IsHtml = false;
                }

                // The conversion uses whatever bodyHtml held when the pipeline stopped. For
                // example, if sanitizing throws, the plain text comes from the trimmed but
                // unsanitized HTML.
                message.PlainText = EmailStringUtils.Html2Plain(bodyHtml);
            }
            else // HTML tělo je prázdné
            {
                message.PlainText = bodyPlaintext ?? ""; // je nastaven plaintext -> použijeme ho. Jinak aby tam něco bylo (nemělo by se však nikdy stát, že bychom měli prázdné HTML i plaitnext zároveň)
                message.IsHtml = false;
            }

            return message;
        }
    }
}
