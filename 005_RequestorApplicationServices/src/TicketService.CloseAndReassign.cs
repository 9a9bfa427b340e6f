/*
 * Handles the parts of a ticket's life that change who or what it belongs to: closing or
 * cancelling it, moving it to another service or ticket type, and replacing its solver, second
 * line specialist or submitter and customer. It also edits the recorded creation and start-solving
 * times. Most methods follow one order: load the ticket, change its fields, call repository
 * Update, insert a sys. message, commit through the unit of work, and only then refresh SLAs,
 * priorities or the Lucene index. SetOperator chooses between AssignOperator, a workflow action
 * for queued tickets, and ChangeOperator, a direct field change for all other tickets.
 * ChangeServiceOrTicketType can end by calling SetOperator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Requestor.Domain.Repository;
using Requestor.Application.Interfaces;

using System.Data.Entity;

using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model;
using Requestor.Domain.Enumerations;
using Requestor.IoC;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Utils;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// Closes a ticket and runs its side effects. The guard clauses return an error before
        /// anything changes. After them come the state changes and SaveChanges, then the sys.
        /// message, notifications, the state change log, the SLA finish and, unless blocked, the
        /// satisfaction email and surveys. The flags choose among these steps and do not change the
        /// closed state itself.
        /// </summary>
        private OperationMessage SetTicketClosed(Ticket ticket, string userProviderKey, bool forceClose, bool cancellation, string cancellationReason, bool automation, bool blockSatisfactionAndSurveyAndEmailAndPushNotifications, bool insertSysMessage)
        {
            // Closing twice is reported as an error rather than ignored, so the later side effects
            // never run a second time.
            if (ticket.Closed)
                return new OperationMessage("The ticket is already closed.", MessageType.Error);

            // Only automated closes are stopped by an active approval. A manual close goes on and
            // deletes the active approvals further down.
            if (automation && _approvalService.ExistActiveTicketApprovals(ticket.Id))
                return new OperationMessage("Cannot close the ticket because there is an active approval.", MessageType.Error);

            // check if there is an unclosed subticket
            if (IsThereAnyUnclosedSubticket(ticket.Id))
                return new OperationMessage("Cannot close the ticket because there is an unclosed subticket.", MessageType.Error);

            // get agent fullName
            MembershipUserR agent = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // One timestamp is used for ClosedUTC and for the state change log, so the two records
            // match exactly.
            DateTime now = DateTime.UtcNow;

            ticket.Closed = true;
            ticket.ClosedUTC = now;
            // forceClose is stored on the ticket and used for nothing else in this method.
            ticket.ForceClosed = forceClose;

            // A closed ticket cannot stay escalated: first or second line escalation becomes
            // EscalationFinished and the second line flag is cleared.
            if (ticket.TicketEscalationState == TicketEscalationStateEnum.InQueue ||
                ticket.TicketEscalationState == TicketEscalationStateEnum.InSolution)
            {
                ticket.TicketEscalationState = TicketEscalationStateEnum.EscalationFinished;
                ticket.FunctionEscalatedTo2ndLineSupport = false;
            }

            // Update is called before the switch below sets TicketState. The state is still
            // committed, because SaveChanges runs after the switch.
            _ticketRepository.Update(ticket);

            // delete active ticket approvals
            _approvalService.DeleteActiveTicketApprovals(ticket.Id);

            // Every listed type gives TicketClosed here. The type only decides which closed
            // TicketState is set.
            TicketSysMessageResourceEnum message;

            // Each ticket type has its own closed state. A type not listed here
            // throws after the ticket has already been marked closed in memory but before
            // SaveChanges.
            switch (ticket.TicketType)
            {
                case TicketTypeEnum.Problem:
                    ticket.TicketState = TicketStateEnum.ProblemClosed;
                    message = TicketSysMessageResourceEnum.TicketClosed;
                    break;

                case TicketTypeEnum.ServiceRequest:
                    ticket.TicketState = TicketStateEnum.ServiceRequestClosed;
                    message = TicketSysMessageResourceEnum.TicketClosed;
                    break;

                case TicketTypeEnum.Incident:
                    ticket.TicketState = TicketStateEnum.IncidentClosed;
                    message = TicketSysMessageResourceEnum.TicketClosed;
                    break;

                case TicketTypeEnum.EndUserTicket:
                    ticket.TicketState = TicketStateEnum.TicketClosed;
                    message = TicketSysMessageResourceEnum.TicketClosed;
                    break;

                case TicketTypeEnum.Change:
                    ticket.TicketState = TicketStateEnum.ChangeClosed;
                    message = TicketSysMessageResourceEnum.TicketClosed;
                    break;

                default:
                    throw new Exception("CloseTicket: Missing ticket type implementation.");
            }

            if (ticket.TicketEscalationState == TicketEscalationStateEnum.InQueue ||
                ticket.TicketEscalationState == TicketEscalationStateEnum.InSolution)
            {
                ticket.TicketEscalationState = TicketEscalationStateEnum.EscalationFinished;
                ticket.FunctionEscalatedTo2ndLineSupport = false;
            }

            // Save all changes
            _unitOfWork.SaveChanges();

            // With insertSysMessage false, no history entry is written, but notifications, SLAs
            // and the activity log still run.
            if (insertSysMessage)
            {
                // Insert sys. message

                if (cancellation)
                {
                    // A blank reason is replaced by "–", so the cancellation message always has
                    // text for its reason.
                    if (string.IsNullOrWhiteSpace(cancellationReason))
                    {
                        cancellationReason = "–";
                    }

                    InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketCanceled, false, agent.FullName_PreferDisplayName, agent.UserProviderKey, cancellationReason, null);
                }
                else
                {
                    // An automated close gets its own message without agent details. A manual
                    // close records the agent's display name and key.
                    if (automation)
                    {
                        InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketClosedByAutomation, false);
                    }
                    else
                    {
                        InsertSysMessage(ticket, message, false, agent.FullName_PreferDisplayName, agent.UserProviderKey, cancellationReason, null);
                    }
                }
            }

            // Notifications and the activity log below only run when the user key resolved to a
            // member account.
            if (agent != null)
            {
                // Notifications
                Requestor.Application.Core.Notifications.NotificationCore.AddNotifications(NotificationResourceEnum.TicketClosed, ticket, agent.UserProviderKey, null, null, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
            }

            // The state change log is written after SaveChanges, using the same `now` as
            // ClosedUTC.
            CreateTicketChangeStateLog(ticket, now);


            // Update SLA - finish all sla
            _slaService.FinishActiveTicketSlas(ticket);

            // When the block flag is true, no satisfaction email is sent and no survey is created
            // for the ticket.
            if (!blockSatisfactionAndSurveyAndEmailAndPushNotifications)
            {
                // Send Satisfaction
                ISatisfactionService sat = IoCWorker.Resolve<ISatisfactionService>();
                // The service id, the ticket id and the configured base URL are passed. The
                // satisfaction service builds the email from these.
                sat.SendSatisfactionEmail(ticket.ServiceId, ticket.Id, Requestor.Application.Core.Config.RequestorConfig.loadedConfig.BaseUrl);

                // Add Survey
                ISurveyService sur = IoCWorker.Resolve<ISurveyService>();
                sur.AddSurveys(ticket.ServiceId, ticket.Id, Requestor.Application.Core.Config.RequestorConfig.loadedConfig.BaseUrl);
            }

            if (agent != null)
            {
                // Insert user activity log
                _eventService.InsertUserActivityLog(new Event
                {
                    TicketSubject = ticket.Subject,
                    TicketRef = ticket.TicketREF,
                    DateAddUTC = DateTime.UtcNow,
                    TicketId = ticket.Id,
                    Type = EventTypeEnum.CloseTicket,
                    UserProviderKey = agent.UserProviderKey
                });
            }

            // Success is returned once every step has run. Errors from the guard clauses are the
            // only non-success results.
            return new OperationMessage(MessageType.Success);
        }

        /// <summary>
        /// Delegates to CloseTicket, passing true and the given reason as its last two arguments.
        /// </summary>
        public OperationMessage CancelTicket(int ticketId, string userProviderKey, string reason, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // Logged agent cannot force close ticket, but just cancel !!!
            return CloseTicket(ticketId, userProviderKey, actionInterfaceSource, true, reason);
        }

        /// <summary>
        /// Rejects a request that would not change the service. The check runs only when the ticket
        /// exists. A missing ticket goes on to ChangeServiceOrTicketType, which reports it.
        /// </summary>
        public OperationMessage ChangeService(int ticketId, string userProviderKey, string userFullName, int serviceId, ActionInterfaceSourceEnum actionInterfaceSource, AutomationEvent automation = null)
        {
            var ticket = _ticketRepository.Get(ticketId);

            if (ticket != null && ticket.ServiceId == serviceId)
            {
                return new OperationMessage(string.Format("Ticket Id: {0} has already the Service Id: {1}.", ticketId, serviceId), MessageType.Error);
            }

            string serviceName;
            // A null ticket type and a null solver key mean only the service can change.
            // serviceName is only needed to satisfy the out parameter and is never read.
            return ChangeServiceOrTicketType(ticketId, userProviderKey, userFullName, serviceId, null, null, false, actionInterfaceSource, out serviceName, automation);
        }

        /// <summary>
        /// Moves the ticket to another service. A ticketType other than the current one converts
        /// the ticket through ConvertTicket, which gives it a new per-type number and state. A
        /// solverKey other than the current solver is set through SetOperator. ticketREF returns
        /// the REF the ticket has after the change.
        /// </summary>
        public OperationMessage ChangeServiceOrTicketType(int ticketId, string userProviderKey, string userFullName, int serviceId, TicketTypeEnum? ticketType, string solverKey, bool forceAssignRight,
            ActionInterfaceSourceEnum actionInterfaceSource, out string ticketREF, AutomationEvent automation = null)
        {
            // The out value is set first, so it is null when the method returns the "does not
            // exist" error.
            ticketREF = null;
            Ticket ticket = _ticketRepository.Get(ticketId);
            Service service = _serviceRepository.Get(serviceId);

            if (ticket == null || service == null)
            {
                return new OperationMessage(string.Format("Ticket Id: {0} or Service Id: {1} does not exist.", ticketId, serviceId), MessageType.Error);
            }

            // A type change takes priority. When both the type and the service differ,
            // ConvertTicket handles both, and the else branch below is skipped.
            if (ticketType.HasValue && ticketType.Value != ticket.TicketType)
            {
                ConvertTicket(ticket.TicketREF, ticketType.Value, serviceId, userProviderKey, userFullName, out ticketREF);
            }
            else if (ticket.ServiceId != serviceId)
            {
                // The old service name is read before ServiceId is overwritten, so the sys.
                // message can show old and new. "–" is used when no service is loaded.
                string oldServiceName = ticket.Service != null ? ticket.Service.Name : "–";

                ticket.ServiceId = serviceId;
                _ticketRepository.Update(ticket);

                if (automation != null)
                {
                    // An automation change records the automation's name. A user change records
                    // the user's name and key.
                    InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketServiceChangedByAutomation, false, oldServiceName, null, service.Name, null, automation.Name, null);
                }
                else
                {
                    InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketServiceChanged, false, userFullName, userProviderKey, oldServiceName, null, service.Name, null);
                }

                // Priorities, SLAs and the search index are refreshed after the commit, so they
                // follow the new ServiceId.
                _unitOfWork.SaveChanges();

                _priorityService.RefreshPrioritiesForTicket(ticket);

                _slaService.RefreshActiveTicketSlas(ticket);

                LuceneTickets.UpdateTicket(ticket);
            }

            // Set on every path that reaches this line. It overwrites what ConvertTicket wrote
            // through its out argument.
            ticketREF = ticket.TicketREF;

            // A new solver is applied only when a key is given and it differs from the current
            // one. For example, solverKey "abc" on a ticket solved by "abc" skips SetOperator and
            // returns Success.
            if (!string.IsNullOrEmpty(solverKey) && solverKey != ticket.SolverKey)
            {
                return SetOperator(ticketId, userProviderKey, userFullName, solverKey, forceAssignRight, actionInterfaceSource, automation);
            }

            return new OperationMessage(MessageType.Success);
        }

        /// <summary>
        /// Reassigns the solver on a ticket that is no longer queued. It returns Information on
        /// success, not Success, so callers must accept either type.
        /// </summary>
        public OperationMessage ChangeOperator(int ticketId, string userProviderKey, string userFullName, string solverProviderKey, AutomationEvent automationEvent = null)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);
            MembershipUserR newSolver = MembershipR.GetUserByUserProviderKey(solverProviderKey);

            if (ticket == null || newSolver == null)
            {
                return new OperationMessage("Solver account does not exist.", MessageType.Error);
            }

            // A queued ticket has no solver yet. Assigning one must go through the workflow, so
            // this method refuses it.
            if (ticket.IsInQueue())
            {
                return new OperationMessage("Ticket is in a queue state. Use AssignOperator or SetOperator instead.", MessageType.Error);
            }

            if (ticket.SolverKey == solverProviderKey)
            {
                // Solver is the same
                return new OperationMessage("Ticket already has the solver.", MessageType.Error);
            }

            // The previous name is kept for the history, the notifications and the event log. "–"
            // stands in when the ticket had no solver name.
            string solverFullName = !string.IsNullOrEmpty(ticket.SolverFullName) ? ticket.SolverFullName : "–";

            string oldSolverProviderKey = ticket.SolverKey;

            ticket.SolverKey = solverProviderKey;
            // Both stored name forms are cut to 256 characters, the same limit used for the
            // specialist and the submitter names.
            ticket.SolverFullName = StringUtils.Truncate(newSolver.FullName_PreferDisplayName, 256);
            ticket.SolverFullNameLastNameFirst = StringUtils.Truncate(newSolver.FullName_PreferDisplayName_ElseLastNameFirst, 256);

            _ticketRepository.Update(ticket);

            // The automation branch sends a different sys. message and notification and passes the
            // automation event along. The user branch records who made the change.
            if (automationEvent != null)
            {
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketOperatorChangedByAutomation, false, solverFullName, oldSolverProviderKey, newSolver.FullName, newSolver.UserProviderKey, automationEvent.Name, null);

                // Notifications
                Requestor.Application.Core.Notifications.NotificationCore.AddNotifications(NotificationResourceEnum.TicketOperatorChangedByAutomation, ticket, userProviderKey, null, automationEvent);// TicketOpenby...(To:Operator) 
            }
            else
            {
                // Insert sys. message
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketOperatorChanged, false, userFullName, userProviderKey, solverFullName, oldSolverProviderKey, newSolver.FullName, newSolver.UserProviderKey);

                // Notifications
                Requestor.Application.Core.Notifications.NotificationCore.AddNotifications(NotificationResourceEnum.TicketOperatorChanged, ticket, userProviderKey);// TicketOpenby...(To:Operator) 
            }

            // Insert user activity log
            _eventService.InsertUserActivityLog(new Event
            {
                DateAddUTC = DateTime.UtcNow,
                TicketSubject = ticket.Subject,
                TicketRef = ticket.TicketREF,
                UserProviderKey = userProviderKey,
                Type = EventTypeEnum.ChangeOperator,
                TicketId = ticket.Id,
                OldValue = solverFullName,
                NewValue = newSolver.FullName
            });

            // One commit covers the ticket change, the sys. message and the activity event added
            // above.
            _unitOfWork.SaveChanges();

            // Update SLA - refresh active slas
            _slaService.RefreshActiveTicketSlas(ticket);

            return new OperationMessage(MessageType.Information);
        }

        /// <summary>
        /// Assigns a solver to a queued ticket through the workflow engine. It maps the current
        /// queue state to the assign action for that ticket type.
        /// </summary>
        public OperationMessage AssignOperator(int ticketId, string userProviderKey, string solverProviderKey, bool forceRight, ActionInterfaceSourceEnum actionInterfaceSource, AutomationEvent automationEvent = null)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);
            // Stays empty when neither a user key nor an automation event is given. No state then
            // matches, and the method returns the "not in queue" error.
            Dictionary<TicketStateEnum, TicketActionEnum> queueStatesAllowed = new Dictionary<TicketStateEnum, TicketActionEnum>();

            if (userProviderKey != null)
            {
                // For changes, the queued state is ChangeRegistered, not an InQueue state. Problem
                // and EndUserTicket states are not listed, so they cannot be assigned here.
                queueStatesAllowed = new Dictionary<TicketStateEnum, TicketActionEnum>{
                    {TicketStateEnum.ServiceRequestInQueue, TicketActionEnum.ServiceRequestAssign},
                    {TicketStateEnum.IncidentInQueue, TicketActionEnum.IncidentAssign},

                    {TicketStateEnum.ChangeRegistered, TicketActionEnum.ChangeAssign}};
            }
            else if (automationEvent != null)
            {
                // The same three states are mapped to the automation variants of the assign
                // actions.
                queueStatesAllowed = new Dictionary<TicketStateEnum, TicketActionEnum>{
                    {TicketStateEnum.ServiceRequestInQueue, TicketActionEnum.ServiceRequestAssignByAutomation},
                    {TicketStateEnum.IncidentInQueue, TicketActionEnum.IncidentAssignByAutomation},
                    {TicketStateEnum.ChangeRegistered, TicketActionEnum.ChangeAssignByAutomation}};
            }

            if (queueStatesAllowed.ContainsKey(ticket.TicketState))
            {
                // With no user key, the call comes from automation. Rights are then forced,
                // because there is no user whose rights could be checked.
                if (userProviderKey == null)
                {
                    forceRight = true;
                }

                // Example: an IncidentInQueue ticket assigned by a user runs IncidentAssign, with
                // forceRight as the caller passed it.
                return Workflow.DoAction(ticketId, userProviderKey, queueStatesAllowed[ticket.TicketState], solverProviderKey, actionInterfaceSource, forceRight, automationEvent: automationEvent);
            }
            else
            {
                return new OperationMessage("Ticket state missed (not in queue).", MessageType.Error);
            }

        }

        public OperationMessage SetOperator(int ticketId, string userProviderKey, string userFullName, string solverProviderKey, bool forceRight, ActionInterfaceSourceEnum actionInterfaceSource, AutomationEvent automationEvent = null)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);

            // A queued ticket gets the workflow assign. A ticket in any other state gets the
            // direct solver change. Both receive the same automation event.
            if (ticket.IsInQueue())
                return AssignOperator(ticketId, userProviderKey, solverProviderKey, forceRight, actionInterfaceSource, automationEvent);
            else // solving, resolved, closed
                return ChangeOperator(ticketId, userProviderKey, userFullName, solverProviderKey, automationEvent);
        }

        /// <summary>
        /// Replaces the second line specialist. The ticket and sys. message are changed for every
        /// ticket type, but only ServiceRequest and Incident reach SaveChanges.
        /// </summary>
        public void ChangeSpecialist(int ticketId, string userProviderKey, string userFullName, string specialistProviderKey, string specialistFullName)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);
            // The old specialist values are read before they are overwritten, so the sys. message
            // can show both the old and the new specialist.
            string oldSpecialistFullName = ticket.Escalated2ndLineSupportFullName;
            string oldSpecialistProviderKey = ticket.Escalated2ndLineSupportKey;

            ticket.Escalated2ndLineSupportKey = specialistProviderKey;
            // Only the name is truncated. The provider key is stored exactly as given.
            ticket.Escalated2ndLineSupportFullName = StringUtils.Truncate(specialistFullName, 256);

            _ticketRepository.Update(ticket);

            // Insert sys. message
            InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketSpecialistChanged, false, userFullName, userProviderKey, oldSpecialistFullName, oldSpecialistProviderKey, specialistFullName, specialistProviderKey);

            NotificationResourceEnum notificationResource;

            // The notification resource depends on the ticket type: requests and incidents each
            // have their own specialist change notice.
            if (ticket.TicketType == TicketTypeEnum.ServiceRequest)
            {
                notificationResource = NotificationResourceEnum.Request_NotificationOnSpecialistSolverChange;
            }
            else if (ticket.TicketType == TicketTypeEnum.Incident)
            {
                notificationResource = NotificationResourceEnum.Issue_NotificationOnSpecialistSolverChange;
            }
            else
            {
                // An unsupported type is logged and the method returns without sending a
                // notification or committing.
                Requestor.Application.Core.Log.Logs.AddErrorLog("TicketSertice ChangeSpecialist not implemented ticket type!");

                return;
            }

            Requestor.Application.Core.Notifications.NotificationCore.AddNotifications(notificationResource, ticket, userProviderKey); // To specialist

            _unitOfWork.SaveChanges();
        }

        public void ChangeSubmitter(int ticketId, string userProviderKey, string userFullName, string submitterProviderKey, int? customerId)
        {
            // The submitter account supplies the new stored names and the key for the sys.
            // message.
            MembershipUserR submitter = MembershipR.GetUserByUserProviderKey(submitterProviderKey);
            Ticket ticket = _ticketRepository.Get(ticketId);

            string oldSubmitterUserProviderKey = ticket.SubmitterKey;
            string oldSubmitterFullName = ticket.SubmitterFullName;
            int? oldCustomerId = ticket.CustomerId;
            // The old customer name is read before the ticket changes. Localization.NoCustomer is
            // used when the ticket has no customer.
            string oldCustomerName = ticket.Customer != null ? ticket.Customer.Name : Localization.NoCustomer;

            ticket.SubmitterKey = submitterProviderKey;
            ticket.SubmitterFullName = StringUtils.Truncate(submitter.FullName_PreferDisplayName, 256);
            ticket.SubmitterFullNameLastNameFirst = StringUtils.Truncate(submitter.FullName_PreferDisplayName_ElseLastNameFirst, 256);

            var customerService = IoCWorker.Resolve<ICustomerService>();

            Customer submitterCustomer = null;

            // An explicit customer id is used as given, without the service access check applied
            // in the else branch.
            if (customerId.HasValue)
            {
                // update customer 
                submitterCustomer = customerService.Get(customerId.Value);
            }
            else
            {
                // try automatically select customer by submitter
                submitterCustomer = customerService.GetCustomerForUser(submitterProviderKey);

                var serviceService = IoCWorker.Resolve<IServiceService>();

                var service = ticket.ServiceId.HasValue ? serviceService.Get(ticket.ServiceId.Value) : null;

                // check the selected customer is ok for service if limit service in new ticket is set to false
                if (service != null && submitterCustomer != null)
                {
                    // For a service limited to listed customers, the derived customer is kept if
                    // it is listed directly or belongs to one of the service's customer groups. If
                    // the Customers or CustomerGroups collection is null, this check is skipped
                    // and the customer stays.
                    if (service.NewTicketLimitedAccess && service.Customers != null && !service.Customers.Contains(submitterCustomer) && service.CustomerGroups != null)
                    {
                        if (!service.CustomerGroups.SelectMany(x => x.Customers).Contains(submitterCustomer))
                        {
                            // A customer not allowed by the service is dropped, leaving the ticket
                            // without a customer rather than with a customer the service does not
                            // allow.
                            submitterCustomer = null;
                        }
                    }
                }
            }

            // set customer to ticket
            ticket.CustomerId = submitterCustomer == null ? (int?)null : submitterCustomer.Id;

            _ticketRepository.Update(ticket);

            // Each sys. message is written only when its own value changed. Re-saving the same
            // submitter and customer adds no history.
            if (oldSubmitterUserProviderKey != ticket.SubmitterKey)
            {
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketSubmitterChanged, false, userFullName, userProviderKey, oldSubmitterFullName, oldSubmitterUserProviderKey, submitter.FullName_PreferDisplayName, submitter.UserProviderKey);
            }

            if (oldCustomerId != ticket.CustomerId)
            {
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketCustomerChanged, false, userFullName, userProviderKey, oldCustomerName, null, submitterCustomer != null ? submitterCustomer.Name : Localization.NoCustomer, null);

                // update track time records as well
                foreach (TrackTimeRecord trackTimeRecord in ticket.TrackTimeRecords.Where(w => w.CustomerId == oldCustomerId).ToList())
                {
                    trackTimeRecord.CustomerId = ticket.CustomerId;

                    _trackTimeRecordRepository.Update(trackTimeRecord);
                }
            }

            // SLAs, priorities and the search index are refreshed after the commit, so they
            // reflect the new submitter and customer.
            _unitOfWork.SaveChanges();

            _slaService.RefreshActiveTicketSlas(ticket);

            _priorityService.RefreshPrioritiesForTicket(ticket);

            LuceneTickets.UpdateTicket(ticket);
        }

        public OperationMessage ChangeCreationTime(int ticketId, DateTime createdUtc, string userFullName, string userProviderKey)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);

            bool succeeded = false;
            string message = null;

            // The new creation time may equal each later time but not exceed it. Start solving is
            // checked first, then resolution, then closure. Example: with start solving at 09:00,
            // a creation time of 10:00 gets the start solving message.
            if (ticket.StartSolvingUTC != null && createdUtc > ticket.StartSolvingUTC.Value)
            {
                message = Localization.StartSolvingTimeMustBeGreaterThanCreationTime;
            }
            else if (ticket.MarkedAsSolvedUTC != null && createdUtc > ticket.MarkedAsSolvedUTC.Value)
            {
                message = Localization.CreationTimeMustBeLessThanResolutionTime;
            }
            else if (ticket.ClosedUTC != null && createdUtc > ticket.ClosedUTC.Value)
            {
                message = Localization.CreationTimeMustBeLessThanClosureTime;
            }
            else
            {
                // Only the creation time is changed. Later timestamps are left as they are,
                // because the checks above keep them on or after the new value.
                ticket.CreatedUTC = createdUtc;

                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketCreationTimeChanged, true, userFullName, userProviderKey);

                _unitOfWork.SaveChanges();

                succeeded = true;

                // The search index is updated along with the SLAs, because the creation time is
                // one of the ticket's indexed fields.
                _slaService.RefreshActiveTicketSlas(ticket);

                LuceneTickets.UpdateTicket(ticket);
            }

            // On success the message is null and the type is Information. On failure the type is
            // Error, with the first rule that was broken.
            return new OperationMessage(message, succeeded ? MessageType.Information : MessageType.Error);
        }

        public OperationMessage ChangeStartSolvingTime(int ticketId, DateTime startSolvingUtc, string userFullName, string userProviderKey)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);

            bool succeeded = false;
            string message = null;

            // Only an existing start-solving time can be edited. This method never gives a ticket
            // one that did not have it.
            if (ticket.StartSolvingUTC == null)
            {
                message = Localization.TicketHasNoStartSolvingTime;
            }
            else if (startSolvingUtc < ticket.CreatedUTC)
            {
                message = Localization.StartSolvingTimeMustBeGreaterThanCreationTime;
            }
            else if (ticket.MarkedAsSolvedUTC != null && startSolvingUtc > ticket.MarkedAsSolvedUTC.Value)
            {
                message = Localization.StartSolvingTimeMustBeLessThanResolutionTime;
            }
            else if (ticket.ClosedUTC != null && startSolvingUtc > ticket.ClosedUTC.Value)
            {
                message = Localization.StartSolvingTimeMustBeLessThanClosureTime;
            }
            else
            {
                ticket.StartSolvingUTC = startSolvingUtc;

                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketStartSolvingTimeChanged, true, userFullName, userProviderKey);

                _unitOfWork.SaveChanges();

                succeeded = true;

                // Only SLAs of the StartSolvingTime type are refreshed, because the other SLA
                // targets do not depend on this timestamp.
                _slaService.RefreshActiveTicketSlas(ticket, SlaTypeEnum.StartSolvingTime);
            }

            return new OperationMessage(message, succeeded ? MessageType.Information : MessageType.Error);
        }
    }
}
