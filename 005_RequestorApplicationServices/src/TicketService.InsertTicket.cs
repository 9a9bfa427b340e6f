/*
 * Creates new tickets and converts existing ones from one ticket type to another. InsertTicket
 * looks up the customer and service, builds and saves the Ticket, and then adds to it in stages:
 * read marker, package links, event log, first user message, custom fields, state log, automation,
 * solver assignment, notification, relation, invitations, approvals, SLAs and tasks. Several
 * SaveChanges calls split this work, so steps that read ticket.Id or TicketREF run after the first
 * save. ConvertTicket changes the type, per-type counter and service of a ticket in place and sets
 * its state to the target type's queue. It then logs a system message and refreshes SLAs,
 * priorities, approvals and the LuceneTickets entry. The shorter overload passes no subject and no
 * custom fields.
 */
using System;
using System.Collections.Generic;
using LinqKit;
using System.Linq;
using System.Data;
using System.Dynamic;
using System.Linq.Dynamic;
using System.Web;
using PhoneNumbers;
using Requestor.IoC;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Emails;
using Attachment = Requestor.Domain.Model.DataTypes.Attachment;
using Requestor.Application.Core.Tickets;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// When the service is a department, ticketREF comes back null and ticketId comes back -1.
        /// In every other path that returns normally, both out values are set after the third save,
        /// so callers get them even when automation ends the method early.
        /// </summary>
        public void InsertTicket(TicketTypeEnum ticketType, TicketSubTypeEnum? ticketSubType, int? serviceId, int? serviceMailboxId, int? portalItemId, int? portalCategoryId
            , string subject, string submitterKey, string operatorKey, string solverKey, TicketSubmitModeEnum ticketSubmitMode, string firstMessageUserProviderKey, string bodyPlaintext, string bodyHtml
            , bool html, TicketSourceEnum source, List<Attachment> attachments, ProbabilityEnum? changeRiskProbability, ImpactEnum? changeImpact
            , string relatedTicketREF, TicketRelationTypeEnum? relationType, bool? relationTypeIsParent, List<CustomFieldInTicket> customFieldsInTicket
            , List<CustomFormFieldDataTicket> customFormFieldsInTicket, DateTime? deadlineUtc, int? customerId, bool isMobileDevice, List<string> inviteUserProviderKeys
            , List<ConfigurationItem> configurationItems, List<TicketPriority> ticketPriorities, DateTime? createdUtc, DateTime? startSolvingUtc, string deliveredEmailUniqueId
            , EmailAddressWithFriendlyName deliveredEmailFrom, EmailAddressWithFriendlyName[] deliveredEmailTo, EmailAddressWithFriendlyName[] deliveredEmailReplyTo
            , EmailAddressWithFriendlyName[] deliveredEmailCc, EmailAddressWithFriendlyName[] deliveredEmailBcc, bool sentViaOutboundEmail, string sentViaOutboundEmailFrom
            , string[] sentViaOutboundEmailTo, string[] sentViaOutboundEmailCc, string[] sentViaOutboundEmailBcc, List<int> categoryItems, List<string> galsabexPackageNumbers
            , bool markAsSpam, ActionInterfaceSourceEnum actionInterfaceSource, List<int> productItems, out string ticketREF, out int ticketId)
        {
            #region Prepare

            // The customer service is resolved from the IoC container on each call and is used
            // only to pick the customer.
            var customerService = IoCWorker.Resolve<ICustomerService>();

            DateTime nowUtc = DateTime.UtcNow;

            Customer customer = null;

            // An explicit customerId takes priority. Without one, the customer is derived from the
            // submitter's user key.
            if (customerId != null)
            {
                customer = customerService.Get(customerId.Value);
            }
            else
            {
                customer = customerService.GetCustomerForUser(submitterKey);
            }

            IServiceService serviceService = IoCWorker.Resolve<IServiceService>();

            Service service = null;

            // A null serviceId leaves service null. The later submitter-selected solver branch
            // requires a service, so it is then skipped.
            if (serviceId != null)
            {
                service = serviceService.Get(serviceId);
            }

            // A department service stops the method before the ticket counter is drawn and before
            // anything is inserted.
            if (service != null && service.IsDepartment == true)
            {
                ticketREF = null;
                ticketId = -1;
                return;
            }

            // submitterUser may be null. The initializer below checks for that before it reads
            // names.
            Requestor.Application.Core.Users.MembershipUserR submitterUser = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(submitterKey);
            Requestor.Application.Core.Users.MembershipUserR firstMessageUser = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(firstMessageUserProviderKey);

            // With no createdUtc, the creation time is this call's nowUtc, which also stamps
            // MarkedAsSpamUtc.
            DateTime createdDate = createdUtc ?? nowUtc;

            // Solving cannot start before creation. For example, created 10:00 with startSolving
            // 09:30 gives startSolving 10:00, while 10:15 is kept as given.
            if (startSolvingUtc != null && startSolvingUtc.Value < createdDate)
            {
                startSolvingUtc = createdDate;
            }

            HashSet<string> otherTicketRefs = new HashSet<string>();

            // Only email subjects are scanned. GetTicketRefsFromText returns the refs it finds and
            // hands back a rewritten subject through its out parameter. Those refs become
            // TicketOtherRequestorTicketRefs below.
            if (String.IsNullOrWhiteSpace(subject) == false && source == TicketSourceEnum.Email)
            {
                otherTicketRefs = GetTicketRefsFromText(subject, out subject);
            }

            #endregion

            // Subject is cut to 450 characters and trimmed, and a blank subject becomes "-".
            // Submitter names are cut to 256 characters. EmailBehavior is true whenever a mailbox
            // id is given. Change tickets default a missing risk to not_sure and a missing impact
            // to Medium, while other types keep what was passed. Product and category id lists are
            // turned into loaded entities, so an id with no matching row adds nothing.
            // MarkedAsSpamUtc is set only when markAsSpam is true.
            Ticket ticket = new Ticket()
            {
                TicketType = ticketType,
                TicketSubType = ticketSubType,
                TicketSubmitMode = ticketSubmitMode,
                TicketTypeIdREF = _ticketCounterRepository.GetNewCounter(ticketType),
                ServiceId = serviceId,
                ServiceMailboxId = serviceMailboxId,
                PortalItemId = portalItemId,
                PortalCategoryId = portalCategoryId,
                Subject = !String.IsNullOrWhiteSpace(subject) ? Core.Utils.StringExtension.Truncate(subject, 450).Trim() : "-",
                Submitter = submitterUser != null ? submitterUser.User : null,
                SubmitterKey = submitterKey,
                SubmitterFullName = submitterUser != null ? Core.Utils.StringUtils.Truncate(submitterUser.FullName_PreferDisplayName, 256) : null,
                SubmitterFullNameLastNameFirst = submitterUser != null ? Core.Utils.StringUtils.Truncate(submitterUser.FullName_PreferDisplayName_ElseLastNameFirst, 256) : null,
                SolverKey = solverKey,
                Customer = customer,
                OperatorKey = operatorKey,
                TicketSource = source,
                EmailBehavior = (serviceMailboxId != null),
                ChangeRiskProbability = (ticketType == TicketTypeEnum.Change && changeRiskProbability == null) ? ProbabilityEnum.not_sure : changeRiskProbability,
                ChangeImpact = (ticketType == TicketTypeEnum.Change && changeImpact == null) ? ImpactEnum.Medium : changeImpact,
                CreatedUTC = createdDate,
                StartSolvingUTC = startSolvingUtc,
                DeadlineUTC = deadlineUtc,
                ConfigurationItems = configurationItems,
                TicketPriorities = ticketPriorities ?? new List<TicketPriority>(),
                LastActivityDateUtc = DateTime.UtcNow,
                ProductItems = productItems != null ? _productItemRepository.Query().Where(wh => productItems.Contains(wh.Id)).ToList() : new List<ProductItem>(),
                CategoryItems = categoryItems != null ? _categoryItemRepository.Query().Where(wh => categoryItems.Contains(wh.Id)).ToList() : new List<CategoryItem>(),
                MarkedAsSpam = markAsSpam,
                MarkedAsSpamUtc = markAsSpam ? nowUtc : (DateTime?)null,
                TicketOtherRequestorTicketRefs = otherTicketRefs.Select(x => new TicketOtherRequestorTicketRef() { TicketREF = x }).ToList(),
            };

            // Problem and Change tickets start as Registered, and the other three types start in
            // their queue. Any other type throws here, before the ticket is inserted.
            switch (ticketType)
            {
                case TicketTypeEnum.EndUserTicket:
                    ticket.TicketState = TicketStateEnum.TicketInQueue;
                    break;
                case TicketTypeEnum.Incident:
                    ticket.TicketState = TicketStateEnum.IncidentInQueue;
                    break;
                case TicketTypeEnum.ServiceRequest:
                    ticket.TicketState = TicketStateEnum.ServiceRequestInQueue;
                    break;
                case TicketTypeEnum.Problem:
                    ticket.TicketState = TicketStateEnum.ProblemRegistered;
                    break;
                case TicketTypeEnum.Change:
                    ticket.TicketState = TicketStateEnum.ChangeRegistered;
                    break;
                default:
                    throw new System.Exception("InsertTicket unknown ticket type.");
            }

            // This is the first save. The code after it reads ticket.Id for the read marker, the
            // event log and the first message.
            _ticketRepository.Insert(ticket);
            _unitOfWork.SaveChanges();
            
            // The operator counts as the acting user when one is given, otherwise the submitter
            // does. This key drives the read marker, assignment, notification, invitations and the
            // hub event.
            string actionUserProviderKey = operatorKey != null ? operatorKey : submitterKey;

            #region Cross Reference - Ticket Read

            // The ticket starts as already read for whoever created it.
            _ticketReadRepository.SetTicketAsRead(ticket.Id, actionUserProviderKey);

            #endregion

            #region Cross Reference - GalsabexPackage

            // Duplicates are removed so a parcel number is linked once. Numbers already stored are
            // reused, and only unknown ones are created as new GalsabexPackage rows.
            if (galsabexPackageNumbers != null && galsabexPackageNumbers.Any() == true)
            {
                galsabexPackageNumbers = (galsabexPackageNumbers.Distinct()).ToList();

                ticket.GalsabexPackages = _galsabexPackageRepository.Query().Where(wh => galsabexPackageNumbers.Contains(wh.Number)).ToList();

                // For example, [A, B, B] with only A stored becomes [A, B] after Distinct, loads
                // A, and adds a new row for B.
                foreach (var add in galsabexPackageNumbers.Where(wh => ticket.GalsabexPackages.Select(sl => sl.Number).Contains(wh) == false))
                {
                    ticket.GalsabexPackages.Add(new GalsabexPackage() { Number = add });
                }
            }

            #endregion

            #region Cross Reference - LuceneTicket

            // The ticket is handed to LuceneTickets.AddTicket after the first save, so it already
            // carries its stored Id.
            Core.LuceneStuff.LuceneTickets.AddTicket(ticket);

            #endregion

            #region Save ticket to EventLog

            // The NewTicket event is logged under submitterKey even when an operator created the
            // ticket.
            _eventService.InsertUserActivityLog(new Event()
            {
                TicketSubject = ticket.Subject,
                TicketRef = ticket.TicketREF,
                DateAddUTC = DateTime.UtcNow,
                TicketId = ticket.Id,
                Type = EventTypeEnum.NewTicket,
                UserProviderKey = submitterKey
            });

            // Also persists the GalsabexPackage links added above.
            _unitOfWork.SaveChanges();

            #endregion

            // Sources other than Email are recorded as Web messages.
            TicketUserMessageSourceEnum messageSource = TicketUserMessageSourceEnum.Web;

            switch (source)
            {
                case TicketSourceEnum.Portal: messageSource = TicketUserMessageSourceEnum.Web; break;
                case TicketSourceEnum.Email: messageSource = TicketUserMessageSourceEnum.Email; break;
            }

            #region First UserMessage

            // The operator key is passed as a separate actor only when it differs from the first
            // message's author. The message is marked as the first, public and not forwarded, and
            // it carries the attachments and the delivered-email and outbound-email details.
            InsertUserMessage(ticket.Id, firstMessageUserProviderKey, firstMessageUser.FullName, firstMessageUser.NoteBesideName, (operatorKey != firstMessageUserProviderKey ? operatorKey : null), null, bodyPlaintext, bodyHtml, html: html
                , firstMessage: true, isPrivate: false, isForwarded: false, isMobileDevice, messageSource
                , attachments: attachments, deliveredEmailUniqueId: deliveredEmailUniqueId, deliveredEmailFrom: deliveredEmailFrom, deliveredEmailTo: deliveredEmailTo, deliveredEmailReplyTo: deliveredEmailReplyTo, deliveredEmailCc: deliveredEmailCc, deliveredEmailBcc: deliveredEmailBcc
                , sendViaOutboundEmail: sentViaOutboundEmail, serviceMailBoxId: serviceMailboxId , sendViaOutboundEmailFrom: sentViaOutboundEmailFrom, sendViaOutboundEmailTo: sentViaOutboundEmailTo
                , sendViaOutboundEmailCc: sentViaOutboundEmailCc, sendViaOutboundEmailBcc: sentViaOutboundEmailBcc, actionInterfaceSource: actionInterfaceSource);

            #endregion

            #region CustomFiledInTicket

            // Each custom field is linked to the new ticket before it is inserted. The save at the
            // end of this stage stores them.
            if (customFieldsInTicket != null)
            {
                foreach (CustomFieldInTicket cf in customFieldsInTicket)
                {
                    cf.Ticket = ticket;
                    _customFieldInTicketRepository.Insert(cf);
                }
            }

            #endregion

            #region CustomFormFieldsInTicket

            // A null form-field list becomes an empty list, so CustomFormFieldsData is never left
            // null.
            if (customFormFieldsInTicket != null)
            {
                ticket.CustomFormFieldsData = customFormFieldsInTicket;
            }
            else
            {
                ticket.CustomFormFieldsData = new List<CustomFormFieldDataTicket>();
            }

            _unitOfWork.SaveChanges();

            #endregion

            // The out values are set here, ahead of automation, so the early return below still
            // reports the created ticket.
            ticketREF = ticket.TicketREF;
            ticketId = ticket.Id;

            // InsertTicket passes createdDate, so the first state entry matches the ticket's
            // creation time. ConvertTicket calls this without a date.
            CreateTicketChangeStateLog(ticket, createdDate);

            // Priorities are refreshed again near the end, after automation, assignment and
            // approvals may have changed the ticket.
            _priorityService.RefreshPrioritiesForTicket(ticket);

            #region AutomationEvents

            // Automation may change solverKey, ticketType and service through ref. The assignment
            // code below uses the updated values.
            var appliedAc = Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(ticket
                , AutomationEventSourceEnum.CreateNewTicket, actionInterfaceSource, ref solverKey, ref ticketType, ref service);

            // Either of these actions ends the method here. No assignment, notification, relation,
            // invitation, approval, SLA refresh, task creation or hub event follows.
            if (appliedAc.Any(an => an == AutomationEventActionEnum.Not_add_first_user_message_note_to_ticket
                || an == AutomationEventActionEnum.Not_add_first_user_message_ticket_to_queue))
            {
                return;
            }

            #endregion

            #region Solver selected by submitter

            // solverAssigned turns true only when a solver key and a service are both present.
            // While it stays true, the new-ticket notification is skipped.
            bool solverAssigned = false;

            if (String.IsNullOrEmpty(solverKey) == false && service != null)
            {
                solverAssigned = true;

                bool assignedToRepresentative = false;

                // Unavailability is checked at the current moment, not at createdDate.
                CalendarSchedulerEventUnavailability unavailability = _calendarSchedulerService.GetUserUnavailability(solverKey, DateTime.UtcNow);

                if (unavailability != null && unavailability.RepresentationType != null)
                {
                    Requestor.Application.Core.Users.MembershipUserR solverUser = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(solverKey);

                    // NewRequestAddToQueue leaves the ticket unassigned, records a system message, and lets
                    // the new-ticket notification below go out.
                    if (unavailability.RepresentationType.Value == CalendarSchedulerRepresentationType.NewRequestAddToQueue)
                    {
                        solverAssigned = false;

                        // The system message names the unavailable solver, who is not assigned.
                        InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketUserUnavailabilityRepresentationSolverNotAssigned, false, solverUser.FullName, solverUser.UserProviderKey);
                    }
                    else if (unavailability.RepresentationType.Value == CalendarSchedulerRepresentationType.NewRequestSendToUser
                        && String.IsNullOrEmpty(unavailability.RepresentationUserProviderKey) == false)
                    {
                        // The representative must resolve to a user. If either lookup fails,
                        // solverKey stays as it was and assignment goes to the original solver.
                        Requestor.Application.Core.Users.MembershipUserR representativeUser = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(unavailability.RepresentationUserProviderKey);

                        if (solverUser != null && representativeUser != null)
                        {
                            // From here on, the representative is the assignee, and
                            // assignedToRepresentative is passed on to Workflow.DoAction.
                            solverKey = unavailability.RepresentationUserProviderKey;
                            assignedToRepresentative = true;

                            TicketSysMessageResourceEnum? solverSelectedMessage = null;

                            // EndUserTicket has no "selected by submitter" message, so none is written
                            // for it.
                            switch (ticket.TicketType)
                            {
                                case TicketTypeEnum.Incident:
                                    solverSelectedMessage = TicketSysMessageResourceEnum.Incident_solver_selected_by_submitter;
                                    break;
                                case TicketTypeEnum.ServiceRequest:
                                    solverSelectedMessage = TicketSysMessageResourceEnum.ServiceRequest_solver_selected_by_submitter;
                                    break;
                                case TicketTypeEnum.Problem:
                                    solverSelectedMessage = TicketSysMessageResourceEnum.Problem_solver_selected_by_submitter;
                                    break;
                                case TicketTypeEnum.Change:
                                    solverSelectedMessage = TicketSysMessageResourceEnum.Change_solver_selected_by_submitter;
                                    break;
                            }

                            if (solverSelectedMessage != null)
                            {
                                // The original solver and the submitter are named here, so the
                                // history shows who was asked for.
                                InsertSysMessage(ticket, solverSelectedMessage.Value, false, submitterUser.FullName, submitterUser.UserProviderKey, solverUser.FullName, solverUser.UserProviderKey);
                            }

                            // This second message records the handover from the unavailable solver
                            // to the representative.
                            InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketUserUnavailabilityRepresentationOtherSolverAssigned, false, solverUser.FullName, solverUser.UserProviderKey, representativeUser.FullName, representativeUser.UserProviderKey);
                        }
                    }
                }

                // Each ticket type has its own service flag. When that flag is off, no assign
                // action runs, but solverAssigned stays true, so no new-ticket notification is
                // sent either.
                if (solverAssigned)
                {
                    TicketActionEnum? assignAction = null;

                    switch (ticketType)
                    {
                        case TicketTypeEnum.Incident:
                            if (service.AllowSelectSolverBySubmitterForIncidents)
                            {
                                assignAction = TicketActionEnum.IncidentAssign;
                            }
                            break;
                        case TicketTypeEnum.ServiceRequest:
                            if (service.AllowSelectSolverBySubmitterForServiceRequests)
                            {
                                assignAction = TicketActionEnum.ServiceRequestAssign;
                            }
                            break;
                        case TicketTypeEnum.Problem:
                            if (service.AllowSelectSolverBySubmitterForProblems)
                            {
                                assignAction = TicketActionEnum.ProblemAssign;
                            }
                            break;
                        case TicketTypeEnum.Change:
                            if (service.AllowSelectSolverBySubmitterForChanges)
                            {
                                assignAction = TicketActionEnum.ChangeAssign;
                            }
                            break;
                        // A help-desk ticket has no assign action: it keeps the solver key it was
                        // created with.
                        case TicketTypeEnum.EndUserTicket:
                            break;
                        default:
                            // This throw happens after the ticket and its first message are
                            // already saved.
                            throw new System.Exception("New Ticket - operator assign - model.TicketType - missing case value.");
                    }

                    if (assignAction != null)
                    {
                        // The assignment runs through the workflow using ticketId and the acting
                        // user's key.
                        Workflow.DoAction(ticketId, actionUserProviderKey, assignAction.Value, solverKey, actionInterfaceSource, true, false, assignedToRepresentative, null, null, false);
                    }
                }
            }

            #endregion

            // A notification goes out only when no solver was assigned and the configuration
            // allows new-ticket notifications.
            if (solverAssigned == false)
            {
                if (Core.Config.RequestorConfig.loadedConfig.DisableNewTicketNotifications == false)
                {
                    // An HTML body is converted to plain text, otherwise the plaintext body is
                    // used. When both are null, no notification is sent.
                    string teplateText = bodyHtml != null
                        ? EmailStringUtils.Html2Plain( bodyHtml)
                        : bodyPlaintext;

                    if (teplateText != null)
                    {
                        Core.Notifications.NotificationCore.AddNotifications(operatorKey != null
                            ? NotificationResourceEnum.TicketCreatedByOperator
                            : NotificationResourceEnum.TicketCreated
                            , ticket, actionUserProviderKey, teplateText, GetFirstTicketUserMessage(ticketId)
                            , deliveredEmailTo: deliveredEmailTo, deliveredEmailCc: deliveredEmailCc, message: teplateText);
                    }
                }
            }

            // The relation needs relationType. For TreeRelation it also needs
            // relationTypeIsParent, read through .Value, so a null there throws.
            if (relatedTicketREF != null)
            {
                // The related ticket is looked up by its ref. Argument order sets the direction:
                // TwoWayRelation and a TreeRelation child put the related ticket first, and a
                // TreeRelation parent puts the new ticket first.
                var ticketServiceRelated = GetTicket(relatedTicketREF);

                if (relatedTicketREF != null && relationType != null)
                {
                    if (relationType == TicketRelationTypeEnum.TwoWayRelation)
                    {
                        TicketRelationAdd(submitterKey, ticketServiceRelated.Id, ticket.Id, relationType.Value);
                    }
                    else if (relationType == TicketRelationTypeEnum.TreeRelation)
                    {
                        if (relationTypeIsParent.Value == true)
                        {
                            TicketRelationAdd(submitterKey, ticket.Id, ticketServiceRelated.Id, relationType.Value);
                        }
                        else
                        {
                            TicketRelationAdd(submitterKey, ticketServiceRelated.Id, ticket.Id, relationType.Value);
                        }
                    }
                }
            }

            #region Ticket Invitation

            if (inviteUserProviderKeys != null)
            {
                // For example, a Portal ticket with mailbox 5 sends mail and uses the FromEmail
                // type, while a Portal ticket without a mailbox uses Basic with noNotifications
                // true.
                bool mailSend = source == TicketSourceEnum.Email
                            || (source == TicketSourceEnum.Portal && serviceMailboxId != null);

                // Kiosk invitations send mail but are still typed as Basic.
                TicketInvitationTypeEnum invitationType = source == TicketSourceEnum.Email 
                    || (source == TicketSourceEnum.Portal && serviceMailboxId != null)
                    ? TicketInvitationTypeEnum.FromEmail
                    : TicketInvitationTypeEnum.Basic;

                TicketInvitations.InviteUsers(inviteUserProviderKeys.ToArray(), ticketId
                    , actionUserProviderKey
                    , invitationType, noNotifications: !mailSend);
            }

            #endregion

            // Emergency changes skip approvals at creation. All other types except EndUserTicket start
            // them.
            if (ticketType == TicketTypeEnum.Incident
                || ticketType == TicketTypeEnum.ServiceRequest
                || ticketType == TicketTypeEnum.Problem
                || (ticketType == TicketTypeEnum.Change
                    && ticketSubType != TicketSubTypeEnum.EmergencyChange
                    ))
            {
                // Approvals start at the Beginning phase of the workflow.
                _approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Beginning);
            }

            // This second refresh sees any assignment and approvals started above.
            _priorityService.RefreshPrioritiesForTicket(ticket);

            // SLAs are refreshed with no extra arguments, after priorities, so they can use the
            // refreshed priority.
            _slaService.RefreshActiveTicketSlas(ticket, null, null);

            // Tasks from template sets are created last, once the type, service and priority are
            // final.
            _taskTemplateSetService.InitiateTasksFromTemplateSets(ticket);

            // Ticket lists get the NewTicketCreated event, attributed to the acting user.
            Core.Hubs.TicketListHub.SendTicketListEvent("NewTicketCreated", ticket, null, whoDidItUserProviderKey: actionUserProviderKey);
        }

        /// <summary>
        /// The conversion changes the same ticket row, so its Id stays the same while its type and
        /// type counter change. Only Incident and ServiceRequest are accepted as targets, and any
        /// other target throws.
        /// </summary>
        public void ConvertTicket(string fromTicketREF, TicketTypeEnum targetTicketType, int serviceId
            , string subject, string userProviderKey, string userFullName
            , List<CustomFieldInTicket> customFieldsInTicket
            , out string ticketREF)
        {
            DateTime dateUTC = DateTime.UtcNow;

            // Ticket numbering is per type, so the converted ticket takes the next number from the
            // target type's counter.
            int ticketTypeIdREF = _ticketCounterRepository.GetNewCounter(targetTicketType);

            Ticket ticket = GetTicket(fromTicketREF);

            ticket.TicketType = targetTicketType;
            ticket.TicketTypeIdREF = ticketTypeIdREF;
            ticket.ServiceId = serviceId;
            var ticketPrevSate = ticket.TicketState;

            if (subject != null)
            {
                // A null subject keeps the old one. A new subject is cut to 450 characters but,
                // unlike in InsertTicket, is not trimmed.
                ticket.Subject = Core.Utils.StringExtension.Truncate(subject, 450);
            }

            // The state is reset to the target type's queue whatever the ticket's previous state
            // was.
            switch (targetTicketType)
            {
                case TicketTypeEnum.Incident:
                    ticket.TicketState = TicketStateEnum.IncidentInQueue;
                    break;
                case TicketTypeEnum.ServiceRequest:
                    ticket.TicketState = TicketStateEnum.ServiceRequestInQueue;
                    break;
                default:
                    throw new System.Exception("ConvertTicket unknown target ticket type.");
            }

            _unitOfWork.SaveChanges();

            _ticketRepository.Update(ticket);

            #region Save ticket to EventLog

            // A null userProviderKey is treated as a conversion done by automation. Otherwise the
            // message names the user who converted the ticket. Both messages include the old and
            // new refs.
            if (userProviderKey == null)
            {
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketConvertedByAutomation, false, fromTicketREF
                    , null, ticket.TicketREF
                    , null, targetTicketType.ToString(), null);
            }
            else
            {
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.ConvertedFromTicket, false, userFullName, userProviderKey
                    , fromTicketREF, null, targetTicketType.ToString(), null, ticket.TicketREF);
            }

            // ticketREF is read after the save, so it reflects the new type and counter.
            ticketREF = ticket.TicketREF;

            #endregion

            // With no date passed, this state entry does not use createdDate as InsertTicket does.
            CreateTicketChangeStateLog(ticket);

            #region CustomFiledInTicket

            if (customFieldsInTicket != null)
            {
                // Custom fields are saved by ticket id and only when a list is given, so the short
                // overload leaves them untouched.
                SaveCustomFields(ticket.Id, customFieldsInTicket);
            }

            #endregion

            // The notification carries fromTicketREF, so recipients can match it to the old ref.
            Core.Notifications.NotificationCore.AddNotifications(NotificationResourceEnum.TicketConverted
                , ticket, userProviderKey, fromTicketREF);

            _slaService.RefreshActiveTicketSlas(ticket, null, null);

            _priorityService.RefreshPrioritiesForTicket(ticket);

            // Approvals start at the Beginning phase for the new type, as they do for a freshly
            // created ticket.
            _approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Beginning);

            // The existing LuceneTickets entry is updated rather than added, because the ticket
            // row stays the same.
            Core.LuceneStuff.LuceneTickets.UpdateTicket(ticket);
        }

        /// <summary>
        /// This overload keeps the current subject and changes no custom fields.
        /// </summary>
        public void ConvertTicket(string fromTicketREF, TicketTypeEnum targetTicketType, int serviceId
            , string userProviderKey, string userFullName
            , out string ticketREF)
        {
            ConvertTicket(fromTicketREF, targetTicketType, serviceId, null, userProviderKey, userFullName, null, out ticketREF);
        }
    }
}
