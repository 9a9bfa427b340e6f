/*
 * Stores one user message on a ticket and then runs the follow-ups that a new message triggers.
 * The message body goes through ProcessMessage; the resulting entity, its embedded resources as
 * attachments and its delivered e-mail addresses are inserted and committed first. Later steps
 * clear read marks, raise notifications, adjust SLAs, run workflow actions, refresh references to
 * other systems, push hub events, log the activity, index the message for search and record a
 * reply metric. Most follow-ups are gated by three inputs: firstMessage, isPrivate and source, the
 * last of which selects the steps that apply only to e-mail.
 */
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Hubs;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services /* DO NOT CHANGE */
{
    public partial class TicketService
    {
        public int InsertUserMessage(int ticketId,
                                     string submitterKey,
                                     string submitterFullName,
                                     string submitterNoteBesideName,
                                     string operatorKey,
                                     string subject,
                                     string bodyPlaintext,
                                     string bodyHtml,
                                     bool html,
                                     bool firstMessage,
                                     bool isPrivate,
                                     bool isForwarded,
                                     bool isMobileDevice,
                                     TicketUserMessageSourceEnum source,
                                     List<Domain.Model.DataTypes.Attachment> attachments,
                                     string deliveredEmailUniqueId,
                                     EmailAddressWithFriendlyName deliveredEmailFrom,
                                     EmailAddressWithFriendlyName[] deliveredEmailTo,
                                     EmailAddressWithFriendlyName[] deliveredEmailReplyTo,
                                     EmailAddressWithFriendlyName[] deliveredEmailCc,
                                     EmailAddressWithFriendlyName[] deliveredEmailBcc,
                                     bool sendViaOutboundEmail,
                                     int? serviceMailBoxId,
                                     string sendViaOutboundEmailFrom,
                                     string[] sendViaOutboundEmailTo,
                                     string[] sendViaOutboundEmailCc,
                                     string[] sendViaOutboundEmailBcc,
                                     Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
                                     string exceptConnectionId = null)
        {
            // The stored Html flag, plain text, raw and sanitized HTML and any embedded resources
            // all come from this processed result, not directly from the bodyHtml and
            // bodyPlaintext arguments.
            TicketService.ProcessMessageResult processResult = ProcessMessage(bodyHtml, bodyPlaintext);

            Ticket ticket = _ticketRepository.Get(ticketId);

            // Without a service mailbox, outbound sending is switched off for the rest of the
            // method. Both the stored SentViaOutboundEmail value and the flag passed to
            // notifications then read false, even if the caller asked to send.
            if (serviceMailBoxId == null)
            {
                sendViaOutboundEmail = false;
            }

            TicketUserMessage ticketUserMessage = new TicketUserMessage
            {
                CreatedUTC = DateTime.UtcNow,
                Html = processResult.IsHtml,
                Subject = subject.Truncate(450)?.Trim(),
                Body = processResult.PlainText,
                BodyHtml = processResult.BodyHtml,
                BodyHtmlSanitized = processResult.HtmlSanitized,
                Edited = false,
                FirstMessage = firstMessage,
                UserProviderKey = submitterKey,
                FullName = submitterFullName,
                OperatorKey = operatorKey,
                NoteBesideName = submitterNoteBesideName,
                SolvingTimeInMinutes = null,
                Private = isPrivate,
                Forwarded = isForwarded,
                IsMobileDevice = isMobileDevice,
                Source = source,
                Ticket = ticket,
                DeliveredEmailUniqueId = deliveredEmailUniqueId,
                DeliveredEmailFrom = deliveredEmailFrom != null ? deliveredEmailFrom.EmailAddress.Truncate(254) : null,
                DeliveredEmailFromFriendlyName = deliveredEmailFrom != null ? deliveredEmailFrom.FriendlyName.Truncate(256) : null,

                SentViaOutboundEmail = sendViaOutboundEmail,
                SentViaOutboundEmailFrom = sendViaOutboundEmail && serviceMailBoxId != null ? sendViaOutboundEmailFrom : null,
                SentViaOutboundEmailTo = sendViaOutboundEmailTo != null && sendViaOutboundEmailTo.Any() ? string.Join(", ", sendViaOutboundEmailTo) : null,
                SentViaOutboundEmailCc = sendViaOutboundEmailCc != null && sendViaOutboundEmailCc.Any() ? string.Join(", ", sendViaOutboundEmailCc) : null,
                SentViaOutboundEmailBcc = sendViaOutboundEmailBcc != null && sendViaOutboundEmailBcc.Any() ? string.Join(", ", sendViaOutboundEmailBcc) : null
            };

            // Embedded resources found while processing the body are appended as new Attachment
            // objects. A null list is replaced first, while a list passed in by the caller is
            // extended in place, so the caller sees the added items.
            if (processResult.Resources != null)
            {
                if (attachments == null)
                {
                    attachments = new List<Domain.Model.DataTypes.Attachment>();
                }
                foreach (Domain.Model.DataTypes.Attachment resource in processResult.Resources)
                {
                    attachments.Add(new Domain.Model.DataTypes.Attachment
                    {
                        ContentId = resource.ContentId,
                        ContentLength = resource.ContentLength,
                        ContentType = resource.ContentType,
                        Data = resource.Data,
                        Embedded = resource.Embedded,
                        FileName = resource.FileName
                    });
                }
            }

            #region Add to

            // The four recipient lists are flattened into one collection tagged by type. Index is
            // the position within its own list and restarts at 0 for each type: To [a, b] and Cc
            // [c] give a:0 To, b:1 To, c:0 Cc.
            List<TicketUserMessageEmailAddress> emails = new List<TicketUserMessageEmailAddress>();

            if (deliveredEmailTo != null)
            {
                emails.AddRange(deliveredEmailTo.Select((x, index) => new TicketUserMessageEmailAddress()
                {
                    EmailAddress = x.EmailAddress.Truncate(254),
                    FriendlyName = x.FriendlyName.Truncate(256),
                    Index = index,
                    Type = EmailAddressRecipientTypeEnum.To
                }));
            }
            if (deliveredEmailReplyTo != null)
            {
                emails.AddRange(deliveredEmailReplyTo.Select((x, index) => new TicketUserMessageEmailAddress()
                {
                    EmailAddress = x.EmailAddress.Truncate(254),
                    FriendlyName = x.FriendlyName.Truncate(256),
                    Index = index,
                    Type = EmailAddressRecipientTypeEnum.ReplyTo
                }));
            }
            if (deliveredEmailCc != null)
            {
                emails.AddRange(deliveredEmailCc.Select((x, index) => new TicketUserMessageEmailAddress()
                {
                    EmailAddress = x.EmailAddress.Truncate(254),
                    FriendlyName = x.FriendlyName.Truncate(256),
                    Index = index,
                    Type = EmailAddressRecipientTypeEnum.Cc
                }));
            }
            if (deliveredEmailBcc != null)
            {
                emails.AddRange(deliveredEmailBcc.Select((x, index) => new TicketUserMessageEmailAddress()
                {
                    EmailAddress = x.EmailAddress.Truncate(254),
                    FriendlyName = x.FriendlyName.Truncate(256),
                    Index = index,
                    Type = EmailAddressRecipientTypeEnum.Bcc
                }));
            }

            #endregion

            ticketUserMessage.DeliveredEmails = emails;

            _ticketUserMessageRepository.Insert(ticketUserMessage);

            // Attachments are saved against the message after it has been inserted, and the commit
            // that follows covers the message, its addresses and its attachments together.
            SaveAttachments(attachments, ticketUserMessage);

            _unitOfWork.SaveChanges();

            // The operator key, when present, takes precedence, so an operator acting on a ticket
            // is the one recorded in read-state clearing, list events and change events, while
            // SLAs, workflow and logging still use submitterKey.
            string submitterOrOperator = operatorKey ?? submitterKey;

            // Pokud to neni private, smazeme vsechny oznaceni o prectenosti u ostatnich metadata
            if (!isPrivate)
            {
                _ticketReadRepository.DeleteTicketReads(ticketId, submitterOrOperator);
            }

            // Notifications go out for every follow-up message, but for a first message only when
            // outbound e-mail is sent. Forwarded messages are notified without an outbound send,
            // because the send flag passed along is sendViaOutboundEmail && !isForwarded.
            if (!firstMessage || sendViaOutboundEmail)
            {
                NotificationCore.AddNotifications(
                    NotificationResourceEnum.TicketMessageAdded,
                    ticketUserMessage.Ticket,
                    submitterKey, null,
                    isPrivate,
                    isForwarded,
                    processResult.PlainText,
                    ticketUserMessage,
                    deliveredEmailTo,
                    deliveredEmailCc,
                    sendViaOutboundEmail && !isForwarded,
                    serviceMailBoxId,
                    sendViaOutboundEmailFrom,
                    sendViaOutboundEmailTo,
                    sendViaOutboundEmailCc,
                    sendViaOutboundEmailBcc
                    );
            }

            // vse krome prvni
            if (!firstMessage)
            {
                RefreshLastActivityDate(ticket);

                // When the ticket's own submitter writes, the response-time SLA is refreshed. When
                // anyone else writes a public reply, both first-response and response-time SLAs
                // are finished; a private note from someone else leaves the SLAs untouched.
                if (submitterKey == ticket.SubmitterKey)
                {
                    _slaService.RefreshActiveTicketSlas(ticket, SlaTypeEnum.ResponseTime, null);
                }
                else
                {
                    if (!isPrivate)
                    {
                        _slaService.FinishActiveTicketSlas(ticket, SlaTypeEnum.FirstResponseTime);
                        _slaService.FinishActiveTicketSlas(ticket, SlaTypeEnum.ResponseTime);
                    }
                }

                // The user may be null; every workflow check below tests for that before reading
                // IsEndUser or IsSmartUser.
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(submitterKey);

                #region Process workflow

                // Suspended tickets are completed when the service enables completion by the
                // submitter's message or when the message arrived by e-mail. Postponed tickets
                // below have their postponement cancelled only when the service flag is set, so
                // e-mail alone is not enough there. Every action requires the author to be the
                // ticket's submitter or an end or smart user, and tickets without a service are
                // never moved.
                if (ticketUserMessage.Ticket.TicketState == TicketStateEnum.IncidentSuspended)
                {
                    if (ticketUserMessage.Ticket.ServiceId != null)
                    {
                        if (ticketUserMessage.Ticket.Service.WfDoIncidentCompleteActionBySubmittersMessage || ticketUserMessage.Source == TicketUserMessageSourceEnum.Email)
                        {
                            if (submitterKey == ticketUserMessage.Ticket.SubmitterKey || (user != null && (user.IsEndUser || user.IsSmartUser)))
                            {
                                Requestor.Application.Core.Tickets.Workflow.DoAction(ticketUserMessage.TicketId, submitterKey, TicketActionEnum.IncidentComplete, null, actionInterfaceSource);
                            }
                        }
                    }
                }

                if (ticketUserMessage.Ticket.TicketState == TicketStateEnum.ServiceRequestSuspended)
                {
                    if (ticketUserMessage.Ticket.ServiceId != null)
                    {
                        if (ticketUserMessage.Ticket.Service.WfDoServiceRequestCompleteActionBySubmittersMessage || ticketUserMessage.Source == TicketUserMessageSourceEnum.Email)
                        {
                            if (submitterKey == ticketUserMessage.Ticket.SubmitterKey || (user != null && (user.IsEndUser || user.IsSmartUser)))
                            {
                                Requestor.Application.Core.Tickets.Workflow.DoAction(ticketUserMessage.TicketId, submitterKey, TicketActionEnum.ServiceRequestComplete, null, actionInterfaceSource);
                            }
                        }
                    }
                }

                if (ticketUserMessage.Ticket.TicketState == TicketStateEnum.IncidentPostponed)
                {
                    if (ticketUserMessage.Ticket.ServiceId != null)
                    {
                        if (ticketUserMessage.Ticket.Service.WfDoIncidentCancelPostponementActionBySubmittersMessage)
                        {
                            if (submitterKey == ticketUserMessage.Ticket.SubmitterKey || (user != null && (user.IsEndUser || user.IsSmartUser)))
                            {
                                Requestor.Application.Core.Tickets.Workflow.DoAction(ticketUserMessage.TicketId, submitterKey, TicketActionEnum.IncidentCancelPostponement, null, actionInterfaceSource);
                            }
                        }
                    }
                }

                if (ticketUserMessage.Ticket.TicketState == TicketStateEnum.ServiceRequestPostponed)
                {
                    if (ticketUserMessage.Ticket.ServiceId != null)
                    {
                        if (ticketUserMessage.Ticket.Service.WfDoServiceRequestCancelPostponementActionBySubmittersMessage)
                        {
                            if (submitterKey == ticketUserMessage.Ticket.SubmitterKey || (user != null && (user.IsEndUser || user.IsSmartUser)))
                            {
                                Requestor.Application.Core.Tickets.Workflow.DoAction(ticketUserMessage.TicketId, submitterKey, TicketActionEnum.ServiceRequestCancelPostponement, null, actionInterfaceSource);
                            }
                        }
                    }
                }

                #endregion

                // The subject is scanned for ticket references, and this ticket's own reference
                // with the configured prefix is removed. What remains replaces the ticket's whole
                // list of other-system references, which GetMyTicketRefFromOtherTicketRef reads.
                // Because the out argument overwrites only the local subject, the stored message
                // subject is not affected.
                if (source == TicketUserMessageSourceEnum.Email)
                {
                    List<string> potentialOtherTicketRefs = new List<string>();

                    if (!string.IsNullOrWhiteSpace(subject))
                    {
                        potentialOtherTicketRefs = GetTicketRefsFromText(subject, out subject)
                            .Except(new List<string>() { $"{RequestorConfig.loadedConfig.TicketRefPrefixValdeRia}{ticketUserMessage.Ticket.TicketREF}" })
                            .ToList()
                            ;

                        // refreshneme ticket ref pro ostatni systemy validni pro tento ticket
                        ticket.TicketOtherRequestorTicketRefs.Clear();
                        ticket.TicketOtherRequestorTicketRefs = potentialOtherTicketRefs.Select(x => new TicketOtherRequestorTicketRef { TicketREF = x }).ToList();
                        _unitOfWork.SaveChanges();
                    }
                }

                // The view event carries exceptConnectionId, while the list event carries
                // submitterOrOperator as the actor.
                TicketViewHub.SendTicketViewUserMessageEvent("AddNewTicketUserMessage", ticketId, ticketUserMessage.Id, isPrivate, submitterKey, exceptConnectionId);
                TicketListHub.SendTicketListEvent("AddNewTicketUserMessage", ticket, ticketUserMessage.Id, whoDidItUserProviderKey: submitterOrOperator);

                _eventService.InsertUserActivityLog(new Event
                {
                    TicketSubject = ticket.Subject,
                    TicketRef = ticket.TicketREF,
                    DateAddUTC = DateTime.UtcNow,
                    UserProviderKey = submitterKey,
                    Type = EventTypeEnum.NewComment,
                    TicketId = ticket.Id,
                });
            }

            // Unlike the block above, this change event is also sent for a first message, as long
            // as the message is not private.
            if (!isPrivate)
            {
                // SendTicketHasChangedEvent
                SendTicketHasChangedEvent(ticketId, TicketChangeEnum.NewMessageAdded, ticketUserMessage.Id, ViewRuleFieldEnum._last_message_author, whoDidItUserProviderKey: submitterOrOperator);
            }

            // A second commit persists whatever the follow-up steps above changed on the tracked
            // entities.
            _unitOfWork.SaveChanges();

            #region Lucene

            LuceneTickets.AddTicketUserMessage(ticketUserMessage);

            #endregion

            #region Record ticket metrics

            // The metric is computed only for public follow-ups written by an operator who is not
            // the ticket's submitter. The user is looked up again here because the earlier lookup
            // is scoped to the non-first-message block.
            if (!firstMessage && !isPrivate)
            {
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(submitterKey);
                // operator posilá zprávu a není to stejný user jako submitter
                if (user != null && user.IsOperator && user.UserProviderKey != ticket.SubmitterKey)
                {
                    // The value is the elapsed time between ticket creation and this message: a
                    // ticket created at 09:00 and answered at 10:30 gives 1 hour 30 minutes. It is
                    // passed on every qualifying reply, not only the first.
                    InsertTicketMetric(ticketId, ticketUserMessage.CreatedUTC - ticket.CreatedUTC, TicketMetricsEnum.FirstReplyTime);
                }
            }

            #endregion

            return ticketUserMessage.Id;
        }
    }
}
