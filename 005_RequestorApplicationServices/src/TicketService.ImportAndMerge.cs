/*
 * Imports tickets with their first message and custom field values, manages users' watches on
 * tickets, and merges tickets into one primary ticket, all through repositories that share one
 * unit of work. ImportTicket picks the ticket's state from the close time or from a given state.
 * It then saves the ticket to obtain its Id and hands that Id to ImportUserMessage for the first
 * message; the custom field imports also need an existing ticket Id. Merge closes each other
 * ticket, records the merge, copies its content to the primary ticket and invites the people
 * involved. It adds the copied messages to the full-text index only after the last save.
 */
using System.Linq;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using Requestor.IoC;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Web;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Core.Emails;
using Attachment = Requestor.Domain.Model.DataTypes.Attachment;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model;
using System;
using Requestor.Application.Core;
namespace Requestor.Application.Services
{
    /// <summary>
    /// Ticket service
    /// </summary>
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// TicketAdd
        /// </summary>
        public void ImportTicket(
            TicketTypeEnum ticketType,
            TicketSubTypeEnum? ticketSubType,
            int? serviceId,
            string subject,
            string submitterUserProviderKey,
            string submitterFullName,
            string submitterFullNameLastNameFirst,
            string solverUserProviderKey,
            string solverFullName,
            string solverFullNameLastNameFirst,
            string body,
            bool html,
            TicketSourceEnum source,
            UrgencyEnum? urgency,
            ImpactEnum? impact,
            ProbabilityEnum? changeRiskProbability,
            ImpactEnum? changeImpact,
            DateTime? deadlineUTC,
            DateTime createdUTC,
            DateTime? closedUTC,
            int? customerId,
            List<Attachment> firstMessageAttachments,
            string deliveredEmailFrom,
            string deliveredEmailFromFriendlyName,
            List<EmailAddressWithFriendlyName> deliveredEmailsTo,
            List<EmailAddressWithFriendlyName> deliveredEmailsCc,
            List<EmailAddressWithFriendlyName> deliveredEmailsReplyTo,
            ServiceMailbox serviceMailbox,
            TicketStateEnum? ticketState,
            out int ticketId)
        {
            // Names are cut to 256 characters, while subject and body are stored as given.
            // TicketTypeIdREF takes the next counter value for this ticket type from the counter
            // repository. Closed is true exactly when closedUTC has a value, and the same test
            // decides the state below.
            Ticket newTicket = new Ticket()
            {
                TicketType = ticketType,
                TicketSubType = ticketSubType,
                TicketTypeIdREF = _ticketCounterRepository.GetNewCounter(ticketType),
                ServiceId = serviceId,
                Subject = subject,
                SubmitterKey = submitterUserProviderKey,
                SubmitterFullName = StringUtils.Truncate(submitterFullName, 256, false),
                SubmitterFullNameLastNameFirst = StringUtils.Truncate(submitterFullNameLastNameFirst, 256, false),
                SolverKey = solverUserProviderKey,
                SolverFullName = StringUtils.Truncate(solverFullName, 256, false),
                SolverFullNameLastNameFirst = StringUtils.Truncate(solverFullNameLastNameFirst, 256, false),
                TicketSource = source,
                Urgency = urgency,
                Impact = impact,
                ChangeRiskProbability = changeRiskProbability,
                ChangeImpact = changeImpact,
                CreatedUTC = createdUTC,
                DeadlineUTC = deadlineUTC,
                Closed = closedUTC != null,
                ClosedUTC = closedUTC,
                CustomerId = customerId,
                Imported = true,
                ServiceMailbox = serviceMailbox,
            };


            // An open ticket keeps a given ticketState, but a closed ticket ignores ticketState
            // and always gets the closed state of its type. For example, an Incident with
            // closedUTC and ticketState both null becomes IncidentInQueue, while the same Incident
            // with closedUTC set becomes IncidentClosed whatever ticketState says.
            if (closedUTC == null)
            {
                if (ticketState == null)
                {
                    // Without an explicit state, Incident, ServiceRequest and EndUserTicket start
                    // in a queue state, while Problem and Change start in a registered state.
                    switch (ticketType)
                    {
                        case TicketTypeEnum.Incident:
                            newTicket.TicketState = TicketStateEnum.IncidentInQueue;
                            break;
                        case TicketTypeEnum.ServiceRequest:
                            newTicket.TicketState = TicketStateEnum.ServiceRequestInQueue;
                            break;
                        case TicketTypeEnum.Problem:
                            newTicket.TicketState = TicketStateEnum.ProblemRegistered;
                            break;
                        case TicketTypeEnum.Change:
                            newTicket.TicketState = TicketStateEnum.ChangeRegistered;
                            break;
                        case TicketTypeEnum.EndUserTicket:
                            newTicket.TicketState = TicketStateEnum.TicketInQueue;
                            break;
                        default:
                            // Any other ticket type ends the import here, before the ticket is
                            // inserted.
                            throw (new Exception("ImportTicket unknown ticket type."));
                    }
                }
                else
                {
                    newTicket.TicketState = ticketState.Value;
                }
            }
            else
            {
                switch (ticketType)
                {
                    case TicketTypeEnum.Incident:
                        newTicket.TicketState = TicketStateEnum.IncidentClosed;
                        break;
                    case TicketTypeEnum.ServiceRequest:
                        newTicket.TicketState = TicketStateEnum.ServiceRequestClosed;
                        break;
                    case TicketTypeEnum.Problem:
                        newTicket.TicketState = TicketStateEnum.ProblemClosed;
                        break;
                    case TicketTypeEnum.Change:
                        newTicket.TicketState = TicketStateEnum.ChangeClosed;
                        break;
                    case TicketTypeEnum.EndUserTicket:
                        newTicket.TicketState = TicketStateEnum.TicketClosed;
                        break;
                    default:
                        throw (new Exception("ImportTicket closed unknown ticket type."));
                }
            }

            // The ticket is saved on its own first so that newTicket.Id is filled in before it is
            // returned through ticketId and used as the first message's ticket reference.
            _ticketRepository.Insert(newTicket);
            _unitOfWork.SaveChanges();


            ticketId = newTicket.Id;


            // vytvoregni prvni prispevek odpovidajici tomu, kterym byl vytvoren ticket, at uz pomoci email, portal, v budoucnu snad i telefon
            ImportUserMessage(
                ticketId: newTicket.Id,
                submitterUserProviderKey: submitterUserProviderKey,
                submitterFullName: submitterFullName,
                body: body,
                html: html,
                firstMessage: true,
                isPrivate: false,
                createdUTC: createdUTC,
                attachments: firstMessageAttachments,
                deliveredEmailFrom: deliveredEmailFrom,
                deliveredEmailFromFriendlyName: deliveredEmailFromFriendlyName,
                deliveredEmailsTo: deliveredEmailsTo,
                deliveredEmailsCc: deliveredEmailsCc,
                deliveredEmailsReplyTo: deliveredEmailsReplyTo,
                sendViaOutboundEmail: false,
                sendViaOutboundEmailFrom: null,
                sendViaOutboundEmailTo: null,
                sendViaOutboundEmailCc: null,
                sendViaOutboundEmailBcc: null);
        }

        /// <summary>
        /// Stores one message of an imported ticket, keeping the delivered and outbound email data
        /// as plain fields, and then saves its attachments. ImportTicket calls it with firstMessage
        /// true and no outbound email. deliveredEmailsTo, deliveredEmailsCc and
        /// deliveredEmailsReplyTo must not be null, because Select on a null list throws
        /// ArgumentNullException.
        /// </summary>
        public void ImportUserMessage(
            int ticketId,
            string submitterUserProviderKey,
            string submitterFullName,
            string body,
            bool html,
            bool firstMessage,
            bool isPrivate,
            DateTime createdUTC,
            List<Attachment> attachments,
            string deliveredEmailFrom,
            string deliveredEmailFromFriendlyName,
            List<EmailAddressWithFriendlyName> deliveredEmailsTo,
            List<EmailAddressWithFriendlyName> deliveredEmailsCc,
            List<EmailAddressWithFriendlyName> deliveredEmailsReplyTo,
            bool sendViaOutboundEmail,
            string sendViaOutboundEmailFrom,
            string[] sendViaOutboundEmailTo,
            string[] sendViaOutboundEmailCc,
            string[] sendViaOutboundEmailBcc
            )
        {
            // Body always holds plain text. HTML input is converted with Html2Plain and its
            // original goes to BodyHtml, while plain input is stored as is and BodyHtml stays
            // null.
            string bodyAsPlain;

            if (html)
            {
                bodyAsPlain = EmailStringUtils.Html2Plain(body);
            }
            else
            {
                bodyAsPlain = body;
            }
             

            // The sender address is cut to 254 characters and its display name to 256. The three
            // recipient lists are flattened into one DeliveredEmails list, and each entry is
            // tagged To, Cc or ReplyTo by the list it came from. Outbound arrays are joined with a
            // comma and a space, so two addresses a and b give "a, b", and a null or empty array
            // leaves the field null. Source is Email whenever a sender address was given,
            // otherwise Web.
            TicketUserMessage newTicketUserMessage = new TicketUserMessage()
            {
                CreatedUTC = createdUTC,

                Html = html,
                Body = bodyAsPlain,
                BodyHtml = html ? body : null,

                Edited = false,

                FirstMessage = firstMessage,

                UserProviderKey = submitterUserProviderKey,
                FullName = submitterFullName,

                SolvingTimeInMinutes = null,

                Private = isPrivate,

                TicketId = ticketId,

                DeliveredEmailFrom = deliveredEmailFrom != null ? deliveredEmailFrom.Truncate(254, false) : null,
                DeliveredEmailFromFriendlyName = deliveredEmailFromFriendlyName != null ? deliveredEmailFromFriendlyName.Truncate(256, false) : null,
                DeliveredEmails = deliveredEmailsTo.Select(x => new TicketUserMessageEmailAddress
                {
                    EmailAddress = x.EmailAddress,
                    FriendlyName = x.FriendlyName,
                    Type = EmailAddressRecipientTypeEnum.To
                }).Union(
                    deliveredEmailsCc.Select(x => new TicketUserMessageEmailAddress
                    {
                        EmailAddress = x.EmailAddress,
                        FriendlyName = x.FriendlyName,
                        Type = EmailAddressRecipientTypeEnum.Cc
                    }).Union(
                        deliveredEmailsReplyTo.Select(x => new TicketUserMessageEmailAddress
                        {
                            EmailAddress = x.EmailAddress,
                            FriendlyName = x.FriendlyName,
                            Type = EmailAddressRecipientTypeEnum.ReplyTo
                        }))
                ).ToList(),

                SentViaOutboundEmail = sendViaOutboundEmail,
                SentViaOutboundEmailFrom = sendViaOutboundEmailFrom.Truncate(254, false),
                SentViaOutboundEmailTo = sendViaOutboundEmailTo != null && sendViaOutboundEmailTo.Any() ? String.Join(", ", sendViaOutboundEmailTo) : null,
                SentViaOutboundEmailCc = sendViaOutboundEmailCc != null && sendViaOutboundEmailCc.Any() ? String.Join(", ", sendViaOutboundEmailCc) : null,
                SentViaOutboundEmailBcc = sendViaOutboundEmailBcc != null && sendViaOutboundEmailBcc.Any() ? String.Join(", ", sendViaOutboundEmailBcc) : null,

                Source = deliveredEmailFrom != null ? TicketUserMessageSourceEnum.Email : TicketUserMessageSourceEnum.Web,
            };

            // The message is saved before SaveAttachments receives it. The second SaveChanges
            // persists whatever is tracked while the attachments are saved.
            _ticketUserMessageRepository.Insert(newTicketUserMessage);
            _unitOfWork.SaveChanges();

            // ulozit prilohy
            SaveAttachments(attachments, newTicketUserMessage);
            _unitOfWork.SaveChanges();
        }


        /// <summary>
        /// TicketCustomFieldInTicketInsert
        /// </summary>
        public void ImportCustomFieldInTicket(int ticketId, int customFieldId, string textBoxValue, double? decimalValue, long? integerValue, bool? checkBoxValue, int? selectedCustomFieldItemId)
        {
            // Copies the given values onto a new custom field row for the ticket exactly as passed
            // and saves it at once.
            CustomFieldInTicket newCustomFieldInTicket = new CustomFieldInTicket
            {
                TicketId = ticketId,
                CustomFieldId = customFieldId,
                TextBoxValue = textBoxValue,
                DecimalValue = decimalValue,
                IntegerValue = integerValue,
                CheckBoxValue = checkBoxValue,
                SelectedCustomFieldItemId = selectedCustomFieldItemId,
            };

            _customFieldInTicketRepository.Insert(newCustomFieldInTicket);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// CustomFormFieldDataTicketInsert
        /// </summary>
        public void ImportCustomFormFieldInTicket(
            int ticketId,
            int customFormFieldId,
            string textBoxValue,
            double? decimalValue,
            long? integerValue,
            bool? checkBoxValue,
            DateTime? dateValue,
            int? selectedCustomFormFieldItemId)
        {
            // Follows the same pattern as ImportCustomFieldInTicket, but for custom form fields,
            // which also carry a date value. The row is inserted and saved immediately.
            CustomFormFieldDataTicket newCustomFormFieldDataTicket = new CustomFormFieldDataTicket
            {
                TicketId = ticketId,
                CustomFormFieldId = customFormFieldId,
                TextBoxValue = textBoxValue,
                DecimalValue = decimalValue,
                IntegerValue = integerValue,
                CheckBoxValue = checkBoxValue,
                DateValue = dateValue,
                SelectedCustomFormFieldItemId = selectedCustomFormFieldItemId,
            };

            _customFormFieldDataTicketRepository.Insert(newCustomFormFieldDataTicket);
            _unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Returns each distinct submitter name once, in sorted order. No null filter is applied,
        /// so a missing name would appear as a single null entry.
        /// </summary>
        public List<string> GetSubmitterFullNamesFromTickets()
        {
            return _ticketRepository.Query().Select(x => x.SubmitterFullName).Distinct().OrderBy(x => x).ToList();
        }

        public List<string> GetSolverFullNamesFromTickets()
        {
            // Tickets without a solver name are filtered out before Distinct, so the list holds
            // only non-null names, each once, in sorted order.
            return _ticketRepository.Query().Where(x => x.SolverFullName != null).Select(x => x.SolverFullName).Distinct().OrderBy(x => x).ToList();
        }


        /// <summary>
        /// Adding is idempotent: the insert and save happen only when no watch with this user key
        /// and ticket Id exists yet, so a second call for the same pair changes nothing.
        /// </summary>
        public void TicketWatchAdd(string userProviderKey, int ticketId)
        {
            if (!_ticketWatchRepository.Query().Any(x => x.UserProviderKey == userProviderKey && x.TicketId == ticketId))
            {
                _ticketWatchRepository.Insert(new TicketWatch()
                {
                    UserProviderKey = userProviderKey,
                    TicketId = ticketId,
                    CreatedUTC = DateTime.UtcNow
                });
                _unitOfWork.SaveChanges();
            }
        }

        public void TicketWatchRemove(string userProviderKey, int ticketId)
        {
            // Only the first matching watch is removed. A missing watch is not an error, and no
            // save is made.
            TicketWatch ticketWatch = _ticketWatchRepository.Query().Where(x => x.UserProviderKey == userProviderKey && x.TicketId == ticketId).FirstOrDefault();

            if (ticketWatch != null)
            {
                _ticketWatchRepository.Delete(ticketWatch);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Uses the same user key and ticket Id test as TicketWatchAdd, so it is true exactly when
        /// an add would be skipped.
        /// </summary>
        public bool TicketWatchExists(string userProviderKey, int ticketId)
        {
            return _ticketWatchRepository.Query().Any(x => x.UserProviderKey == userProviderKey && x.TicketId == ticketId);
        }


        #region ["Merge"]

        /// <summary>
        /// Folds every ticket in ticketIds into the primary ticket. CloseTicket runs first for each
        /// one, and its result is only stored in MergedTicketHasBeenClosed, so a failed close does
        /// not stop the merge. The merged ticket keeps its own messages, while copies go to the
        /// primary with MergedFromTicketId set, and sticky notes are copied with their text, color,
        /// privacy and times. primaryTicket is used without a null check. userProviderKey is the
        /// acting user for closing, merge records and invitations, and fullName_PreferDisplayName
        /// is the name shown in the system messages.
        /// </summary>
        public void Merge(int primaryTicketId, List<int> ticketIds, string userProviderKey, string fullName_PreferDisplayName, bool sendInvitationsToManagers, Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // opakovane tickety a hlavni vyhod
            ticketIds = ticketIds.Distinct().ToList();
            // After Distinct and Remove, the list holds each other id once: primary 5 with ids 5,
            // 7, 7, 9 leaves 7 and 9, so a ticket is never merged into itself. The caller's list
            // is untouched, because ToList made a new one.
            ticketIds.Remove(primaryTicketId);


            // vyhledani hlavniho ticketu
            Ticket primaryTicket = _ticketRepository.Get(primaryTicketId);


            // strukturam pro pomocna data
            HashSet<string> invitedUserProviderKeys = new HashSet<string>();
            // Copied messages are collected here and indexed only at the end, once both saves have
            // returned.
            List<TicketUserMessage> newUserMessagesForLucene = new List<TicketUserMessage>();
            // Holds the TicketREF of each ticket actually merged in this call; the primary
            // ticket's system message later lists them.
            List<string> mergedTicketRefs = new List<string>();

            // datum posledni aktivity na timto ticketu, prirazeny novymi pozadavky z pripojenych ticketu
            DateTime? primaryTicketLastActivityUpdate = primaryTicket.LastActivityDateUtc;


            // cyklus pro vsechny mergovane tickety
            foreach (int ticketIdMerged in ticketIds)
            {
                // pokud tento merge uz mame, ignorujeme ho
                if (_ticketMergeRepository.Query().Any(x => x.TicketIdPrimary == primaryTicketId && x.TicketIdMerged == ticketIdMerged))
                {
                    // A pair already recorded in TicketMerge is skipped entirely: the ticket is
                    // not closed again, nothing is copied, and its reference is not collected.
                    continue;
                }


                // vyhledani mergovaneho ticketu
                Ticket ticketMerged = _ticketRepository.Get(ticketIdMerged);

                // zavrit tiket
                var closeTicketResult = CloseTicket(ticketIdMerged, userProviderKey, actionInterfaceSource);

                #region aktivity v grafu historie
                // permanentni merge
                _ticketMergeRepository.Insert(new TicketMerge()
                {
                    TicketIdPrimary = primaryTicketId,
                    TicketIdMerged = ticketIdMerged,

                    UserProviderKey = userProviderKey,
                    CreatedUTC = DateTime.UtcNow,

                    MergedTicketHasBeenClosed = (closeTicketResult.Type == MessageType.Success), // pokud se nepodarilo mergovany ticket zavrit, je spravodlive to tady uvest
                });

                // sobani lidi pro pozvani
                invitedUserProviderKeys.Add(ticketMerged.SubmitterKey);
                // People are gathered into a HashSet, so a person who appears on several merged
                // tickets or in several roles is invited once. The submitter key is added without
                // a check, while the solver and second-line keys are added only when set.
                if (ticketMerged.SolverKey != null)
                {
                    invitedUserProviderKeys.Add(ticketMerged.SolverKey);
                }
                if (ticketMerged.Escalated2ndLineSupportKey != null)
                {
                    invitedUserProviderKeys.Add(ticketMerged.Escalated2ndLineSupportKey);
                }
                // Service managers are added only when sendInvitationsToManagers is true and the
                // ticket has a service, and only managers whose TicketType matches the merged
                // ticket's type.
                if (ticketMerged.Service != null && sendInvitationsToManagers)
                {
                    invitedUserProviderKeys.UnionWith(ticketMerged.Service.Managers.Where(x => x.TicketType == ticketMerged.TicketType).Select(x => x.UserProviderKey).AsEnumerable());
                }
                // Everyone already invited to the merged ticket is carried over as well.
                invitedUserProviderKeys.UnionWith(ticketMerged.TicketInvitations.Select(x => x.InvitedUserProviderKey).AsEnumerable());

                // presun pozadavku
                foreach (var userMessage in ticketMerged.TicketMessages.OfType<TicketUserMessage>().Where(x => x.Deleted == false).ToList())
                {
                    #region aktivity v datech pozadavku
                    // novy pozadavek k pripojenemu ticketu (pro razeni v lucene indexu)
                    var newTicketUserMessage = new TicketUserMessage()
                    {
                        UserProviderKey = userMessage.UserProviderKey,
                        Body = userMessage.Body,
                        BodyHtml = userMessage.BodyHtml,
                        BodyHtmlOriginal = userMessage.BodyHtmlOriginal,
                        BodyOriginal = userMessage.BodyOriginal,
                        CreatedUTC = userMessage.CreatedUTC,
                        Edited = userMessage.Edited,
                        EditedTimeUTC = userMessage.EditedTimeUTC,
                        FirstMessage = false,
                        FullName = userMessage.FullName,
                        Html = userMessage.Html,
                        IsMobileDevice = userMessage.IsMobileDevice,
                        MergedFromTicketId = ticketIdMerged,
                        NoteBesideName = userMessage.NoteBesideName,
                        Private = userMessage.Private,
                        Forwarded = userMessage.Forwarded,
                        SolvingTimeInMinutes = userMessage.SolvingTimeInMinutes,
                        TicketId = primaryTicketId,

                        
                        Source = userMessage.Source,

                        SentViaOutboundEmail = userMessage.SentViaOutboundEmail,
                        SentViaOutboundEmailFrom = userMessage.SentViaOutboundEmailFrom,
                        SentViaOutboundEmailTo = userMessage.SentViaOutboundEmailTo,
                        SentViaOutboundEmailCc = userMessage.SentViaOutboundEmailCc,
                        SentViaOutboundEmailBcc = userMessage.SentViaOutboundEmailBcc,

                        DeliveredEmailUniqueId = userMessage.DeliveredEmailUniqueId,
                        DeliveredEmailFrom = userMessage.DeliveredEmailFrom,
                        DeliveredEmailFromFriendlyName = userMessage.DeliveredEmailFromFriendlyName,
                        DeliveredEmails = userMessage.DeliveredEmails.Select(x => new TicketUserMessageEmailAddress()
                        {
                            EmailAddress = x.EmailAddress,
                            FriendlyName = x.FriendlyName,
                            Index = x.Index,
                            TicketUserMessageId = x.TicketUserMessageId,
                            Type = x.Type
                        }).ToList()
                    };

                    // Each copy keeps the original author, texts, times, email fields and privacy,
                    // but it is never a first message and it points at the primary ticket. Deleted
                    // messages are left out. The loop works on a list snapshot of the merged
                    // ticket's messages, and nothing in this loop body calls SaveChanges directly,
                    // so the copies are written by the save after the loop.
                    newUserMessagesForLucene.Add(newTicketUserMessage);


                    // ulozeni prispevku
                    _ticketUserMessageRepository.Insert(newTicketUserMessage);


                    // prilozene soubory
                    List<Attachment> attachments = new List<Attachment>();
                    // Each attachment is re-read from its stored file by FileNameGuid and handed
                    // to SaveAttachments with the new message. Messages without attachments skip
                    // that call.
                    foreach (TicketUserMessageAttachment attachment in userMessage.TicketUserMessageAttachments)
                    {
                        attachments.Add(LoadAttachment(attachment.FileNameGuid.ToString()));
                    }

                    // ulozeni priloh na serveru
                    if (attachments.Count > 0)
                    {
                        SaveAttachments(attachments, newTicketUserMessage);
                    }
                    #endregion
                }

                // presun prilepovacek
                foreach (var stickyNote in ticketMerged.TicketStickyNotes.ToList())
                {
                    // novy prilepovacek k hlavnimu ticketu
                    var newTicketStickyNote = new TicketStickyNote()
                    {
                        UserProviderKey = stickyNote.UserProviderKey,
                        CreatedUtc = stickyNote.CreatedUtc,
                        EditedUtc = stickyNote.EditedUtc,
                        IsPrivate = stickyNote.IsPrivate,
                        Text = stickyNote.Text,
                        Color = stickyNote.Color,
                        TicketId = primaryTicketId
                    };

                    // ulozeni prilepovacku
                    _ticketStickyNoteRepository.Insert(newTicketStickyNote);
                }

                // generovat syst. zpravu pro dotcene ticket
                InsertSysMessage(
                    ticket: ticketMerged,
                    resource: TicketSysMessageResourceEnum.TicketMergedTo,
                    isPrivate: false,
                    codeBook1: fullName_PreferDisplayName,
                    userProviderKey1: userProviderKey,
                    codeBook2: primaryTicket.TicketREF,
                    userProviderKey2: null);

                // The merged ticket has just received a TicketMergedTo system message naming the
                // primary's TicketREF. Its own reference is collected here so the primary's
                // TicketMergedFrom message can list every ticket merged in this call.
                mergedTicketRefs.Add(ticketMerged.TicketREF);
                // zmena datumu posledni aktivity na hlavnim ticketu
                if (primaryTicketLastActivityUpdate == null || (ticketMerged.LastActivityDateUtc != null && primaryTicketLastActivityUpdate < ticketMerged.LastActivityDateUtc))
                {
                    // Keeps the latest activity time seen. A null start is replaced by whatever
                    // the merged ticket has, and a value is replaced only by a later non-null one,
                    // so primary 10:00 with merged tickets at 09:00 and 11:00 ends at 11:00.
                    primaryTicketLastActivityUpdate = ticketMerged.LastActivityDateUtc;
                }
                #endregion
            }

            // The maximum is written once after the loop. The next SaveChanges persists the merge
            // records, copied messages, sticky notes and this date together.
            primaryTicket.LastActivityDateUtc = primaryTicketLastActivityUpdate;
            _unitOfWork.SaveChanges();

            #region aktivity v grafu historie
            // pozvat lidi
            TicketInvitations.InviteUsers(invitedUserProviderKeys.ToArray(), primaryTicketId, userProviderKey, TicketInvitationTypeEnum.FromMerge, noNotifications: true);

            // The TicketMergedFrom message is written only when at least one ticket was really merged.
            // When every id was the primary or an earlier merge, no message is added.
            if (mergedTicketRefs.Count > 0)
            {
                // generovat syst. zpravu pro primarni ticket
                InsertSysMessage(
                    ticket: primaryTicket, 
                    resource: TicketSysMessageResourceEnum.TicketMergedFrom, 
                    isPrivate: false, 
                    codeBook1: fullName_PreferDisplayName, 
                    userProviderKey1: userProviderKey, 
                    codeBook2: String.Join(", ", mergedTicketRefs), 
                    userProviderKey2: null);
            }

            // This second save writes the TicketMergedFrom message after the invitations, which
            // are created with noNotifications set to true.
            _unitOfWork.SaveChanges();
            #endregion

            #region aktivity v datech pozadavku
            // ulozeni prispevku do fultextu
            foreach (TicketUserMessage newUserMessage in newUserMessagesForLucene)
            {
                // Indexing comes last, after both saves, so the full-text index receives only
                // messages that were already stored; if a save throws, none of the copies is
                // indexed.
                LuceneTickets.AddTicketUserMessage(newUserMessage);
            }
            #endregion
        }
        #endregion
    }
}
