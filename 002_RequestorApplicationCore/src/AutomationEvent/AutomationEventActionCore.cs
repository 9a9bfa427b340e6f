/*
 * Runs the configured automation events against tickets, users, customers and track-time records.
 * Each area has its own flow. A CheckAndRunAutomationEvents overload asks the automation-event
 * service for the events available to that area and event source. For each event it calls the
 * matching DoAutomationEventAction overload, which walks the event's actions in Index order and
 * dispatches on the action type. Only ticket events are filtered first by a condition predicate;
 * the other areas apply every event they are given. Results go to the shared log service, and
 * emails and webhooks are put on queue services rather than sent here. For tickets, the solver
 * key, ticket type and service travel by ref, so callers see values changed during the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Microsoft.AspNet.Identity.EntityFramework;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Customers;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.IoC;

namespace Requestor.Application.Core.AutomationEvent
{
    using AutomationEvent = Requestor.Domain.Model.Entities.AutomationEvent;

    /// <summary>
    /// Automation event stuff
    /// </summary>
    public static class AutomationEventActionCore
    {
        /// <summary>
        /// Resolved from the container once, when the class is first used, and shared by every call
        /// in this class; the log service is used by all the ticket, user, customer and track-time
        /// paths.
        /// </summary>
        private static IAutomationEventService _automationEventService = IoCWorker.Resolve<IAutomationEventService>();
        private static IAutomationEventLogService _automationEventLogService = IoCWorker.Resolve<IAutomationEventLogService>();

        /// <summary>
        /// Every SendWebhook variant only inserts a queue item through this service; no HTTP
        /// request is made in this class.
        /// </summary>
        private static IWebHookQueueItemService _webHookQueueItemService =
            IoCWorker.Resolve<IWebHookQueueItemService>();

        /// <summary>
        /// Used only by the ReplaceTicketConstants overloads to find the first ticket message; the
        /// big ticket DoAutomationEventAction resolves its own ticket service instance on every
        /// call.
        /// </summary>
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        /// <summary>
        /// Run all active automation event on ticket
        /// </summary>
        public static List<AutomationEventActionEnum> CheckAndRunAutomationEvents(Ticket ticket,
            AutomationEventSourceEnum eventSource, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            //Ticket type before automation evens run
            TicketTypeEnum ticketType = ticket.TicketType;
            // The ticket's current solver key, type and service are copied into locals only so the
            // ref overload can be called; whatever the actions write back into them is dropped
            // here, and the caller gets just the list of applied action types.
            string solverKey = ticket.SolverKey;
            Service service = ticket.Service;

            // Callers that need the changed solver, type or service, for example while a new
            // ticket is being built, must use the ref overload instead of this one.
            return CheckAndRunAutomationEvents(ticket, eventSource, actionInterfaceSource, ref solverKey,
                ref ticketType, ref service);
        }


        /// <summary>
        /// Run all active automation event on ticket
        /// </summary>
        public static List<AutomationEventActionEnum> CheckAndRunAutomationEvents(Ticket ticket,
            AutomationEventSourceEnum eventSource, ActionInterfaceSourceEnum actionInterfaceSource, ref string solverKey,
            ref TicketTypeEnum ticketType, ref Service service)
        {
            // One list collects the action types of all events in this run, so a type can appear
            // several times; because DeleteTicket is looked up in this shared list, a delete in an
            // earlier event also stops non-email actions of later events.
            List<AutomationEventActionEnum> appliedActions = new List<AutomationEventActionEnum>();

            // Events are handled in the order the service returns them, and that order decides
            // which matching event can stop the rest.
            foreach (AutomationEvent automationEvent in _automationEventService
                .GetAllAvailableAutomationEvents(AutomationEventAreaTypeEnum.Ticket, eventSource))
            {
                //If automation have any conditions create expression
                Expression<Func<Ticket, bool>> predicateTicketConditions =
                    CreatePredicateIfAnyAutomationEventHasAnyCondition(automationEvent);

                //Check if Ticket is valid with conditions
                bool ticketIsValid = new List<Ticket> { ticket }.AsQueryable().Any(predicateTicketConditions);

                // An event with no conditions gets an always-true predicate and so matches every
                // ticket. Wrapping the one ticket in an in-memory queryable lets the same
                // expression tree be evaluated against it with Any.
                if (ticketIsValid)
                {
                    // The ref arguments are passed straight through, so a solver, type or service
                    // set by one event is what the next event's actions receive.
                    DoAutomationEventAction(ticket, automationEvent, eventSource, actionInterfaceSource,
                        ref appliedActions, ref solverKey, ref ticketType, ref service);
                }

                // The stop flag only takes effect when the event matched. A non-matching event
                // with StopProcessingOtherRules set does not keep later events from running.
                if (automationEvent.StopProcessingOtherRules && ticketIsValid)
                {
                    break;
                }
            }

            return appliedActions;
        }


        /// <summary>
        /// Builds a predicate that starts as ticket =&gt; true. When the event has conditions, it
        /// is replaced by the tree built from the root TicketCondition entries, meaning those with
        /// no ParentTicketConditionId, sorted by Index. Conditions of other types are dropped by
        /// OfType. For example, roots at Index 2 and 0 plus a child under the first root: only the
        /// two roots are handed over, in the order 0 then 2.
        /// </summary>
        public static Expression<Func<Ticket, bool>> CreatePredicateIfAnyAutomationEventHasAnyCondition(
            AutomationEvent automationEvent)
        {
            Expression<Func<Ticket, bool>> predicateTicketConditions =
                (Ticket ticket) => true;

            //If ticket have any conditions create expression
            if (automationEvent.Conditions != null && automationEvent.Conditions.Any())
            {
                //Create epression for conditions
                predicateTicketConditions = TicketConditionStuff
                    .CreatePredicateFromTree(automationEvent.Conditions.OfType<TicketCondition>().Where(x => !x.ParentTicketConditionId.HasValue).OrderBy(x => x.Index).ToList());
            }

            // With null or empty Conditions the always-true default comes back, which is what lets
            // CheckAndRunAutomationEvents run unconditional events.
            return predicateTicketConditions;
        }


        /// <summary>
        /// Convenience overload for callers that need neither the applied action list nor the
        /// changed solver, type or service; the out list is discarded.
        /// </summary>
        public static void DoAutomationEventAction(Ticket ticket, AutomationEvent automationEvent,
            AutomationEventSourceEnum type, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            DoAutomationEventAction(ticket, automationEvent, type, actionInterfaceSource,
                out List<AutomationEventActionEnum> appliedActions);
        }

        /// <summary>
        /// Do actions from automation event
        /// </summary>
        public static void DoAutomationEventAction(Ticket ticket, AutomationEvent automationEvent,
            AutomationEventSourceEnum type, ActionInterfaceSourceEnum actionInterfaceSource,
            out List<AutomationEventActionEnum> appliedActions)
        {
            // A fresh list per call, so only this one event's actions end up in it.
            appliedActions = new List<AutomationEventActionEnum>();

            //Ticket type before automation evens run
            TicketTypeEnum ticketType = ticket.TicketType;
            // As in the first CheckAndRunAutomationEvents overload, these locals exist only to
            // feed the ref parameters; changes made to them are lost when this method returns.
            string solverKey = ticket.SolverKey;
            Service service = ticket.Service;

            DoAutomationEventAction(ticket, automationEvent, type, actionInterfaceSource, ref appliedActions,
                ref solverKey, ref ticketType, ref service);
        }

        /// <summary>
        /// Do actions from automation event
        /// </summary>
        public static void DoAutomationEventAction(Ticket ticket, AutomationEvent automationEvent,
            AutomationEventSourceEnum eventSource, ActionInterfaceSourceEnum actionInterfaceSource,
            ref List<AutomationEventActionEnum> appliedActions, ref string solverKey, ref TicketTypeEnum ticketType,
            ref Service service)
        {
            // Sources where a solver or ticket type change is written through the ticket service.
            // At CreateNewTicket the solver is only handed back through the ref parameter instead.
            List<AutomationEventSourceEnum> sourcesForChageSolver = new List<AutomationEventSourceEnum>
            {
                AutomationEventSourceEnum.TicketTimer,
                AutomationEventSourceEnum.TicketStateChange,
                AutomationEventSourceEnum.TicketCategoryChange,
                AutomationEventSourceEnum.TicketCustomFormChange,
            };

            // The services are resolved anew on every call, and before the null check below, so
            // even an event without actions triggers these resolutions.
            IServiceService serviceService = IoCWorker.Resolve<IServiceService>();
            ITagRepository tagRepository = IoCWorker.Resolve<ITagRepository>();

            ITicketService ticketService = IoCWorker.Resolve<ITicketService>();

            IEmailQueueService _emailQueueService = IoCWorker.Resolve<IEmailQueueService>();
            IInternalGroupService internalGroupService = IoCWorker.Resolve<IInternalGroupService>();
            IOperatorGroupService operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();
            ICustomerService customerService = IoCWorker.Resolve<ICustomerService>();

            // A null event or a null action collection ends the method without touching
            // appliedActions or the ref values.
            if (automationEvent?.Actions == null)
            {
                return;
            }

            // Actions run in ascending Index. Each one sits in its own try block, so an exception
            // in one action is logged and the loop moves on to the next.
            foreach (var action in automationEvent.Actions.OrderBy(o => o.Index))
            {
                //if called from public api do not perform, that action in automation event
                if (actionInterfaceSource == ActionInterfaceSourceEnum.Api && action.DenyIfApi)
                {
                    // Actions skipped for the API source are not added to appliedActions, so
                    // callers cannot tell them apart from actions the event never had.
                    continue;
                }

                // After a DeleteTicket, from this event or an earlier one in the same run, only
                // SendEmail still runs. Example: actions DeleteTicket(1), AddNote(2), SendEmail(3)
                // give DeleteTicket and SendEmail in appliedActions, and AddNote is skipped.
                if (appliedActions.Any(an => an == AutomationEventActionEnum.DeleteTicket) &&
                    action.ActionType != AutomationEventActionEnum.SendEmail)
                {
                    continue;
                }

                try
                {
                    // The type is recorded before the action runs, so it is listed even when the
                    // action throws, is refused, or does nothing, such as CloseTicket on a ticket
                    // that is already closed.
                    appliedActions.Add(action.ActionType);

                    // Receives the ticket number handed back by the conversion calls in the
                    // SetTicketType branch.
                    string newAppliedTicketNumber = "";

                    switch (action.ActionType)
                    {
                        case AutomationEventActionEnum.AddNote:
                        {
                            // The note only goes into the entity's collection; unlike CloseTicket
                            // or SetService, no ticket-service call is made for it here.
                            if (ticket.TicketStickyNotes == null)
                            {
                                ticket.TicketStickyNotes = new List<TicketStickyNote>();
                            }

                            // The note's author key is the ValueString of the first action value,
                            // or null if there are no values. IsPrivate is the opposite of the
                            // action's IsPublic flag.
                            ticket.TicketStickyNotes.Add(new TicketStickyNote()
                            {
                                Color = action.Color,
                                CreatedUtc = DateTime.UtcNow,
                                IsPrivate = !action.IsPublic,
                                Text = action.Text,
                                UserProviderKey = action.AutomationEventActionValues.FirstOrDefault()?.ValueString
                            });

                            // The log keeps at most 256 characters of the note text. The trailing
                            // flag is false here; on failure paths in this method the same
                            // position gets true.
                            _automationEventLogService.InsertNote(action.ActionType, automationEvent.Id, eventSource,
                                ticket,
                                StringUtils.Truncate(action.Text, 256, true), false);

                            break;
                        }

                        case AutomationEventActionEnum.AddTicketTag:
                        {
                            // The action values' ValueInt entries are the tag ids. The matching
                            // tags are loaded with ToList before the loop, so unknown ids are
                            // skipped and cause no log entry.
                            var ids = action.AutomationEventActionValues.Select(x => x.ValueInt);


                            foreach (var tag in tagRepository.Query().Where(wh => ids.Contains(wh.Id)).ToList())
                            {
                                // A null tag collection is created lazily, only when at least one
                                // matching tag was found.
                                if (ticket.TicketTags == null)
                                {
                                    ticket.TicketTags = new List<TicketTag>();
                                }

                                // A tag already on the ticket is not added a second time, but the
                                // log entry below is still written for it.
                                if (!ticket.TicketTags.Any(an => an.Tag_Id == tag.Id))
                                {
                                    ticket.TicketTags.Add(new TicketTag()
                                    {
                                        CreationDateUtc = DateTime.UtcNow,
                                        Tag_Id = tag.Id,
                                        Tag = tag
                                    });
                                }

                                _automationEventLogService.InsertTag(action.ActionType, automationEvent.Id, eventSource,
                                    ticket, tag.Name);
                            }

                            break;
                        }

                        case AutomationEventActionEnum.DeleteTicketTag:
                        {
                            // Tags are removed by Tag_Id, compared against the ValueInt of each
                            // action value.
                            var deleteIds = action.AutomationEventActionValues.Select(x => x.ValueInt);


                            // When the ticket has no tag collection, nothing is removed and
                            // nothing is logged.
                            if (ticket.TicketTags != null)
                            {
                                // ToList takes a snapshot first, because removing items from a
                                // standard collection while it is being enumerated throws.
                                foreach (var ticketTag in ticket.TicketTags.Where(wh => deleteIds.Contains(wh.Tag_Id))
                                             .ToList())
                                {
                                    ticket.TicketTags.Remove(ticketTag);

                                    // Reads the name through the Tag navigation of each removed
                                    // link, so that navigation has to be available on the ticket's
                                    // tags.
                                    _automationEventLogService.InsertTag(action.ActionType, automationEvent.Id,
                                        eventSource, ticket, ticketTag.Tag.Name);
                                }
                            }

                            break;
                        }

                        case AutomationEventActionEnum.CloseTicket:
                        {
                            // A ticket that is already closed is neither closed again nor logged;
                            // only the action type in appliedActions shows the action was reached.
                            if (!ticket.Closed)
                            {
                                // Unlike SetService and SetSolver, which pass Automatic, the
                                // caller's interface source is passed through to the close.
                                OperationMessage resultCloseTicket = ticketService.CloseTicket(
                                    ticket.Id,
                                    null,
                                    actionInterfaceSource);


                                // The log entry is marked as failed exactly when the close
                                // operation reports no success.
                                _automationEventLogService.Insert(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, !resultCloseTicket.Success);
                            }


                            break;
                        }

                        case AutomationEventActionEnum.DeleteTicket:
                        {
                            // The log entry is written before DeleteTicket is called, while the
                            // ticket id is still that of an existing ticket.
                            _automationEventLogService.Insert(action.ActionType, automationEvent.Id,
                                eventSource, ticket);

                            // No result is inspected here; only an exception from this call
                            // reaches the catch block, which logs the action as failed.
                            ticketService.DeleteTicket(ticket.Id, null);

                            //Following actions, except e-mails, are skipped because ticket was deleted
                            break;
                        }

                        case AutomationEventActionEnum.SendEmail:
                        {
                            // Each action value names one recipient. The checks run in order:
                            // service managers, solver, submitter, then a plain email address. A
                            // value matching none of them is logged as a failed email.
                            foreach (var value in action.AutomationEventActionValues)
                            {
                                // Sends one email per manager of the ticket's service. When the
                                // ticket has no service, the value falls through to the later
                                // checks; with no valid ValueEmail it ends up in the failure log
                                // at the bottom.
                                if (value.ValueSpecial == TicketActionSpecialValueEnum.TICKET_MANAGER &&
                                    ticket.Service != null)
                                {
                                    foreach (var managerOnService in ticket.Service.Managers)
                                    {
                                        MembershipUserR manager =
                                            MembershipR.GetUserByUserProviderKey(managerOnService.UserProviderKey);
                                        SendEmailWithUser(ticket, manager, action, eventSource);
                                    }
                                }
                                else if (value.ValueSpecial == TicketActionSpecialValueEnum.TICKET_SOLVER)
                                {
                                    // Looks up the user for the current solver key. If the lookup
                                    // yields no user, or the user has no email, SendEmailWithUser
                                    // logs a failure instead of queuing a mail.
                                    MembershipUserR solver =
                                        MembershipR.GetUserByUserProviderKey(ticket.SolverKey);

                                    SendEmailWithUser(ticket, solver, action, eventSource);
                                }
                                else if (value.ValueSpecial == TicketActionSpecialValueEnum.TICKET_SUBMITTER)
                                {
                                    // The submitter is looked up by the same provider-key lookup
                                    // used for users, so it can stand for a customer contact as
                                    // well as a user.
                                    MembershipUserR submitter = MembershipR.GetUserByUserProviderKey(
                                        ticket.SubmitterKey); //Submitter can be Customer or User

                                    SendEmailWithUser(ticket, submitter, action, eventSource);
                                }
                                else if (value.ValueEmail.IsValidEmail())
                                {
                                    // A bare address with no provider key has no user profile, so
                                    // placeholders are filled with the configured default culture
                                    // and time zone, and the address itself is used as the
                                    // recipient name.
                                    if (value.ValueString == null)
                                    {
                                        string subject = action.Subject;
                                        string body = action.Text;

                                        ReplaceTicketConstants(ticket, RequestorConfig.loadedConfig.DefaultCulture, RequestorConfig.loadedConfig.DefaultTimeZone, ref subject, ref body);

                                        // This log entry holds the template subject before
                                        // placeholder replacement, cut to 256 characters.
                                        _automationEventLogService.InsertEmail(action.ActionType, automationEvent.Id, eventSource, ticket, action.Subject.Truncate(256, true), value.ValueEmail);
                                        // The mail is queued as HTML unless the action is marked
                                        // as plain text.
                                        _emailQueueService.Insert(subject, body, !action.IsPlaintText, value.ValueEmail, value.ValueEmail);
                                    }
                                    else
                                    {
                                        //It is not user nor cuntomer (temporary)
                                        MembershipUserR userNoUserNoCustomer =
                                            MembershipR.GetUserByUserProviderKey(value.ValueString);

                                        // When ValueString is set, it is used as a provider key,
                                        // and the mail goes through SendEmailWithUser, which uses
                                        // that user's culture, time zone and message visibility.
                                        SendEmailWithUser(ticket, userNoUserNoCustomer, action, eventSource);
                                    }
                                }
                                else
                                {
                                    // The failure entry records whatever ValueEmail held, which
                                    // can be null or a malformed address.
                                    _automationEventLogService.InsertEmail(action.ActionType, automationEvent.Id,
                                        eventSource, ticket, action.Subject.Truncate(256, true), value.ValueEmail, true);
                                }
                            }

                            break;
                        }

                        case AutomationEventActionEnum.SetService:
                        {
                            // Without a ServiceId nothing is changed; the log entry is then marked
                            // failed, since its flag is ServiceId == null.
                            if (action.ServiceId != null)
                            {
                                ticketService.ChangeService(ticket.Id, null, null, action.ServiceId.Value,
                                    ActionInterfaceSourceEnum.Automatic, automationEvent);
                                // Passes the action's Service navigation back through the ref
                                // parameter, so later actions and the caller see the new service.
                                service = action.Service;
                            }

                            _automationEventLogService.InsertService(action.ActionType, automationEvent.Id,
                                eventSource, ticket, action.Service?.Name, action.ServiceId == null);
                            break;
                        }

                        case AutomationEventActionEnum.SetPriority:
                        {
                            // Finds the ticket priority with the same PriorityId as the action and
                            // overwrites its impact, urgency and value ids in memory. No
                            // ticket-service call is made for it here.
                            TicketPriority prService =
                                ticket.TicketPriorities?.FirstOrDefault(tp => tp.PriorityId == action.PriorityId);
                            if (prService != null)
                            {
                                prService.PriorityImpactId = action.PriorityImpactId;
                                prService.PriorityUrgencyId = action.PriorityUrgencyId;
                                prService.PriorityValueId = action.PriorityValueId;

                                _automationEventLogService.InsertPriority(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, action.Priority.PriorityType, action.PriorityImpact?.Name,
                                    action.PriorityUrgency?.Name,
                                    action.PriorityValue?.Name);
                            }
                            else
                            {
                                // When the ticket has no priority for that PriorityId, or no
                                // priority list at all, the action is logged as failed.
                                _automationEventLogService.Insert(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, true);
                            }

                            break;
                        }

                        case AutomationEventActionEnum.SetSolver:
                        {
                            // The first action value's ValueString is the user's provider key.
                            // With no action values, reading ValueString throws, and the catch
                            // below logs the action as failed.
                            MembershipUserR user =
                                MembershipR.GetUserByUserProviderKey(action.AutomationEventActionValues.FirstOrDefault()
                                    .ValueString);

                            bool success = false;

                            if (user != null)
                            {
                                // For CreateNewTicket the solver is only handed back through
                                // solverKey, and the caller must apply it. For the listed sources
                                // it is written through SetOperator. Any other source leaves
                                // success false, so the action is logged as failed.
                                if (eventSource == AutomationEventSourceEnum.CreateNewTicket)
                                {
                                    solverKey = user.UserProviderKey;
                                    success = true;
                                }
                                else if (sourcesForChageSolver.Contains(eventSource))
                                {
                                    success = ticketService
                                        .SetOperator(ticket.Id, null, null, user.UserProviderKey,
                                            true, ActionInterfaceSourceEnum.Automatic, automationEvent).Success;
                                }
                            }

                            // An unknown user logs a null name and a failure.
                            _automationEventLogService.InsertSolver(action.ActionType, automationEvent.Id, eventSource,
                                ticket, user?.FullName, !success);
                            break;
                        }


                        // Three cases, decided by the ticket entity's type rather than the ref
                        // ticketType. Incident to ServiceRequest or Problem is a conversion that
                        // needs a service. Any type other than Incident to Incident is refused.
                        // Every other pair, including Incident to Incident, goes through
                        // ChangeServiceOrTicketType.
                        case AutomationEventActionEnum.SetTicketType:
                        {
                            //Convert
                            if ((ticket.TicketType == TicketTypeEnum.Incident) &&
                                (action.TicketType.Value == TicketTypeEnum.ServiceRequest ||
                                 action.TicketType.Value == TicketTypeEnum.Problem))
                            {
                                // Takes the ticket's own service, or else the ServiceId of this
                                // event's first SetService action by Index, whether or not that
                                // action has run yet. Example: a ticket with no service and
                                // actions SetTicketType(1), SetService(2, ServiceId 7) is
                                // converted using service 7.
                                int? serviceId = (ticket.ServiceId != null)
                                    ? ticket.ServiceId
                                    : automationEvent.Actions.OrderBy(oq => oq.Index)
                                        .Where(aw => aw.ActionType == AutomationEventActionEnum.SetService)
                                        .FirstOrDefault()?.ServiceId;

                                if (serviceId != null)
                                {
                                    // On a new ticket, the submitter must be allowed to submit the
                                    // target type on that service. If not, nothing is converted
                                    // and a failure is logged.
                                    if (eventSource == AutomationEventSourceEnum.CreateNewTicket)
                                    {
                                        MembershipUserR user = MembershipR.GetUserByUserProviderKey(
                                            ticket.SubmitterKey); //Submitter can be Customer or User

                                        if (serviceService.CanUserSubmit(ticket.SubmitterKey, user.IsOperator,
                                            serviceId.Value, action.TicketType))
                                        {
                                            ticketService.ConvertTicket(ticket.TicketREF, action.TicketType.Value,
                                                serviceId.Value, null, null, out newAppliedTicketNumber);

                                            // A ref local aliasing the ref parameter, so assigning
                                            // it updates the caller's ticketType exactly as
                                            // assigning ticketType directly would.
                                            ref TicketTypeEnum newTType = ref ticketType;
                                            newTType = action.TicketType.Value;

                                            _automationEventLogService.InsertTicketType(action.ActionType,
                                                automationEvent.Id, eventSource, ticket, action.TicketType.Value,
                                                false);
                                        }
                                        else
                                        {
                                            _automationEventLogService.InsertTicketType(action.ActionType,
                                                automationEvent.Id, eventSource, ticket, action.TicketType.Value,
                                                true);
                                        }
                                    }
                                    else if (sourcesForChageSolver.Contains(eventSource))
                                    {
                                        // For the listed sources the conversion runs without the
                                        // CanUserSubmit check. For sources that are neither
                                        // CreateNewTicket nor listed, nothing is converted and
                                        // nothing is logged.
                                        ticketService.ConvertTicket(ticket.TicketREF, action.TicketType.Value,
                                            serviceId.Value, null, null, out newAppliedTicketNumber);
                                        ref TicketTypeEnum newTType = ref ticketType;
                                        newTType = action.TicketType.Value;

                                        _automationEventLogService.InsertTicketType(action.ActionType,
                                            automationEvent.Id, eventSource,
                                            ticket, action.TicketType.Value, false);
                                    }
                                }
                                else
                                {
                                    // Reached only when no service could be found, so the last
                                    // argument is always true here and the entry is a failure.
                                    _automationEventLogService.InsertTicketType(action.ActionType, automationEvent.Id,
                                        eventSource,
                                        ticket, action.TicketType.Value, serviceId == null);
                                }
                            }
                            else if (ticket.TicketType != TicketTypeEnum.Incident &&
                                     action.TicketType.Value == TicketTypeEnum.Incident)
                            {
                                // Changing back to Incident is never attempted; it is only logged
                                // as failed.
                                _automationEventLogService.InsertTicketType(action.ActionType, automationEvent.Id,
                                    eventSource,
                                    ticket, action.TicketType.Value, true);
                            }
                            else
                            {
                                // Relies on the ticket having a ServiceId. Without one, Value
                                // throws, and the catch logs the action as failed.
                                OperationMessage opetaonResult = ticketService.ChangeServiceOrTicketType(
                                    ticket.Id, null, null,
                                    ticket.ServiceId.Value, action.TicketType, ticket.SolverKey, true, ActionInterfaceSourceEnum.Automatic, out newAppliedTicketNumber, automationEvent);

                                // The caller's ticketType changes only when the service reports
                                // success; the log entry mirrors the same result.
                                if (opetaonResult.Success)
                                {
                                    ref TicketTypeEnum newTType = ref ticketType;
                                    newTType = action.TicketType.Value;
                                }


                                _automationEventLogService.InsertTicketType(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, action.TicketType.Value, !opetaonResult.Success);
                            }

                            break;
                        }

                        case AutomationEventActionEnum.SetCategory:
                        {
                            // Does nothing, and logs nothing, when the item is already on the
                            // ticket. Otherwise it keeps one item per category. Example: the
                            // ticket holds item 5 of category 2 and the action sets item 8 of
                            // category 2, so 5 is removed and 8 is added.
                            if (ticket.CategoryItems == null || !ticket.CategoryItems.Any(wh => wh.Id == action.CategoryItemId))
                            {
                                if (ticket.CategoryItems == null)
                                {
                                    ticket.CategoryItems = new List<CategoryItem>();
                                }
                                
                                // ToList snapshots the items of the action's category before they
                                // are removed from the collection being enumerated.
                                foreach (var categoryItemToRemove in ticket.CategoryItems.Where(wh => wh.CategoryId == action.CategoryId).ToList())
                                {
                                    ticket.CategoryItems.Remove(categoryItemToRemove);
                                }
                            
                                ticket.CategoryItems.Add(action.CategoryItem);
                                _automationEventLogService.InsertCategoryItem(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, action.CategoryItem);
                            }
                            break;
                        }        


                        case AutomationEventActionEnum.SetSpam:
                        {
                            // Spam marking applies only to tickets whose source is Email; any
                            // other ticket is logged as failed with no change.
                            var success = ticket.TicketSource == TicketSourceEnum.Email;
                            if (success)
                            {
                                // The action's Set flag is passed on, and its Value is read
                                // without a null check; if Set is null, the exception goes to the
                                // catch.
                                ticketService.SetTicketAsSpam(ticket.Id, action.Set.Value);
                            }

                            _automationEventLogService.InsertSpam(action.ActionType, automationEvent.Id, eventSource,
                                ticket, action.Set.Value, !success);
                            break;
                        }

                        case AutomationEventActionEnum.SendWebhook:
                        {
                            // The ticket webhook is only queued, with ticket placeholders filled
                            // in.
                            SendWebhookAsync(action, eventSource, ticket);
                            break;
                        }

                        case AutomationEventActionEnum.AddPrefixToSubject:
                        {
                            // Skipped when the text is blank or the subject already begins with
                            // it, so running the event again does not stack prefixes. Example:
                            // text "[VIP]" and subject "Printer" give "[VIP] Printer", then cut to
                            // 450 characters.
                            if (!string.IsNullOrWhiteSpace(action.Text) && !ticket.Subject.StartsWith(action.Text))
                            {
                                string newTicketSubject =
                                    string.Format("{0} {1}", action.Text, ticket.Subject).Truncate(450, false);

                                ticketService.RenameSubjectByAutomation(ticket.Id, newTicketSubject);

                                _automationEventLogService.AddPrefixToSubject(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, newTicketSubject);
                            }

                            break;
                        }

                        case AutomationEventActionEnum.SetSubject:
                        {
                            // The same StartsWith guard applies here. Example: text "Outage" with
                            // subject "Outage in lab" leaves the subject unchanged, even though
                            // the two differ.
                            if (!string.IsNullOrWhiteSpace(action.Text) && !ticket.Subject.StartsWith(action.Text))
                            {
                                // Only the text is cut to 450 characters; the guard above compared
                                // the full text.
                                string renamedTicketSubject = action.Text.Truncate(450, false);

                                ticketService.RenameSubjectByAutomation(ticket.Id, renamedTicketSubject);

                                _automationEventLogService.AddSetSubject(action.ActionType, automationEvent.Id,
                                    eventSource, ticket, renamedTicketSubject);
                            }

                            break;
                        }


                        case AutomationEventActionEnum.CancelPostponementInParentTicket:
                        {
                            // Acts on the parent ticket: a postponed parent gets its postponement
                            // canceled. Nothing is logged when there is no open parent or the
                            // parent is not postponed.
                            Ticket parentTicket = ticketService.GetParentTicket(ticket.Id);
                            // Works on the parent ticket, but the log entry below is attached to
                            // the current ticket.
                            if (parentTicket != null && !parentTicket.Closed)
                            {
                                TicketActionEnum? ticketActionEnum = null;

                                // Each ticket type has its own postponed state and its own cancel
                                // action; a parent in any other state gets no action.
                                if (parentTicket.TicketType == TicketTypeEnum.ServiceRequest &&
                                    parentTicket.TicketState == TicketStateEnum.ServiceRequestPostponed)
                                {
                                    ticketActionEnum = TicketActionEnum.ServiceRequestCancelPostponementByAutomation;
                                }
                                else if (parentTicket.TicketType == TicketTypeEnum.Problem &&
                                         parentTicket.TicketState == TicketStateEnum.ProblemPostponed)
                                {
                                    ticketActionEnum = TicketActionEnum.ProblemCancelPostponementByAutomation;
                                }
                                else if (parentTicket.TicketType == TicketTypeEnum.Incident &&
                                         parentTicket.TicketState == TicketStateEnum.IncidentPostponed)
                                {
                                    ticketActionEnum = TicketActionEnum.IncidentCancelPostponementByAutomation;
                                }

                                // A parent that is not postponed leads to no workflow call and no
                                // log entry, although the type is already in appliedActions.
                                if (ticketActionEnum != null)
                                {
                                    // Passes the caller's interface source and this event into the
                                    // workflow step for the parent ticket.
                                    OperationMessage operationMessage = Workflow.DoAction(parentTicket.Id, null,
                                        ticketActionEnum.Value, null, actionInterfaceSource, true, false, false, null,
                                        automationEvent);

                                    _automationEventLogService.Insert(action.ActionType, automationEvent.Id,
                                        eventSource, ticket, !operationMessage.Success);
                                }
                            }

                            break;
                        }


                        case AutomationEventActionEnum.SetForm:
                        {
                            // When the ticket service refuses custom form saving for this ticket,
                            // nothing is saved, and a failure is logged with a fixed message.
                            if (ticketService.CanSaveCustomForms(ticket))
                            {
                                // Copies each stored field value of the action, including its
                                // per-item sub-values, into a new ticket field value bound to this
                                // ticket, then saves them all in one call.
                                OperationMessage resultMessage = ticketService.SaveCustomForms(ticket,
                                    action.CustomFormFieldDataAutomationEventActions.Select(s => (CustomFormFieldDataTicket)
                                            new CustomFormFieldDataTicket
                                            {
                                                CheckBoxValue = s.CheckBoxValue,
                                                CustomFormFieldId = s.CustomFormFieldId,
                                                DateValue = s.DateValue,
                                                DecimalValue = s.DecimalValue,
                                                IntegerValue = s.IntegerValue,
                                                SelectedCustomFormFieldItemId = s.SelectedCustomFormFieldItemId,
                                                TextBoxValue = s.TextBoxValue,
                                                CustomFormFieldItemsData = s.CustomFormFieldItemsData.Select(x => new CustomFormFieldItemData
                                                {
                                                    CheckBoxValue = x.CheckBoxValue,
                                                    CustomFormFieldId = x.CustomFormFieldId,
                                                    CustomFormFieldDataId = x.CustomFormFieldDataId,
                                                    CustomFormFieldItemId = x.CustomFormFieldItemId
                                                }).ToList(),
                                                TicketId = ticket.Id
                                            }).ToList(),
                                    true, ActionInterfaceSourceEnum.Automatic);

                                // On success the log gets no message text. On failure it gets the
                                // service's message and the failure flag.
                                if (resultMessage.Success)
                                {
                                    _automationEventLogService.InsertSetForm(action.ActionType, automationEvent.Id,
                                        eventSource,
                                        ticket, action.CustomForm, null);
                                }
                                else
                                {
                                    _automationEventLogService.InsertSetForm(action.ActionType, automationEvent.Id,
                                        eventSource,
                                        ticket, action.CustomForm, resultMessage.Message, true);
                                }
                            }
                            else
                            {
                                _automationEventLogService.InsertSetForm(action.ActionType, automationEvent.Id,
                                    eventSource,
                                    ticket, action.CustomForm, "You cannot save the custom form", true);
                            }

                            break;
                        }

                        case AutomationEventActionEnum.CreateInvitation:
                        {
                            // Starts from the provider keys in the action values. Union then
                            // merges in the members of each internal group, operator group and
                            // customer, dropping duplicates. Example: keys "a" plus a group
                            // holding "a" and "b" gives "a" and "b".
                            IEnumerable<string> usersToAdd = action.AutomationEventActionValues.Select(s => s.ValueString);

                            IEnumerable<int> internalGroupsIds = action.InternalGroups.Select(s => s.Id);
                            if ((internalGroupsIds != null) && internalGroupsIds.Any())
                            {
                                foreach (int groupId in internalGroupsIds)
                                {
                                    usersToAdd = usersToAdd.Union(internalGroupService.GetAllUsers(Convert.ToInt32(groupId)));
                                }
                            }

                            IEnumerable<int> operatorGroupsIds = action.OperatorGroups.Select(s => s.Id);
                            if ((operatorGroupsIds != null) && operatorGroupsIds.Any())
                            {
                                foreach (int groupId in operatorGroupsIds)
                                {
                                    usersToAdd = usersToAdd.Union(operatorGroupService.GetAllUsers(Convert.ToInt32(groupId)));
                                }
                            }

                            IEnumerable<int> customerIds = action.Customers.Select(s => s.Id);
                            if ((customerIds != null) && customerIds.Any())
                            {
                                foreach (int customerId in customerIds)
                                {
                                    usersToAdd = usersToAdd.Union(customerService.GetAllUsers(Convert.ToInt32(customerId)));
                                }
                            }

                            // With no one to invite, the action is logged as failed without
                            // calling InviteUsers.
                            if (usersToAdd.Any())
                            {
                                OperationMessage inviteUserOperation = TicketInvitations.InviteUsers(usersToAdd, ticket.Id, null, TicketInvitationTypeEnum.Basic, false, action.Text);    
                                // Here failure is judged by the message Type being Error, not by a
                                // Success flag.
                                _automationEventLogService.Insert(action.ActionType, automationEvent.Id, eventSource, ticket, inviteUserOperation.Type == MessageType.Error);
                            }
                            else
                            {
                                _automationEventLogService.Insert(action.ActionType, automationEvent.Id, eventSource, ticket, true);
                            }                     

                            break;
                        }


                        // An unsupported action type throws; the catch below turns this into a
                        // failure log, and the type stays in appliedActions.
                        default:
                            throw new NotImplementedException("DoAutomationEventAction Ticket Not implemented action");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in an action is logged as a failed action plus an error log
                    // entry, and the loop goes on with the next action.
                    _automationEventLogService.Insert(action.ActionType, automationEvent.Id,
                        eventSource, ticket, true);

                    Logs.AddErrorLog(ex);
                }
            }
        }


        /// <summary>
        /// The URL is trimmed, and its placeholders are filled with URL-encoded values; the body
        /// gets raw values. FormMethod must have a value, or Value throws.
        /// </summary>
        private static void SendWebhookAsync(AutomationEventAction automationEventAction, AutomationEventSourceEnum eventSource, Ticket ticket)
        {
            string replacedUrl = ReplaceStringConstants(automationEventAction.Url.Trim(), ticket, true);
            string replacedBody =
                ReplaceStringConstants(automationEventAction.Text, ticket, false);

            _webHookQueueItemService.Insert(automationEventAction.AutomationEventId, replacedUrl,
                replacedBody, automationEventAction.FormMethod.Value,
                automationEventAction.ContentType, automationEventAction.UserName,
                automationEventAction.Password,
                automationEventAction.Authentication);

            _automationEventLogService.InsertWebRequest(automationEventAction.ActionType,
                automationEventAction.AutomationEventId, eventSource, ticket,
                null, null, null, null);
        }

        /// <summary>
        /// When the user is null or has no email, nothing is queued, and the failure entry holds
        /// the template subject. Otherwise the subject and body are filled in for that user first,
        /// and the log gets the filled-in subject.
        /// </summary>
        private static void SendEmailWithUser(Ticket ticket, MembershipUserR userR,
            AutomationEventAction automationEventAction, AutomationEventSourceEnum eventSource)
        {
            IEmailQueueService _emailQueueService = IoCWorker.Resolve<IEmailQueueService>();

            string subject = automationEventAction.Subject;
            string body = automationEventAction.Text;

            if (userR != null && !string.IsNullOrEmpty(userR.Email))
            {
                ReplaceTicketConstants(ticket, userR, ref subject, ref body);
                _emailQueueService.Insert(subject, body,
                    !automationEventAction.IsPlaintText,
                    userR.Email, userR.FullName);
            }

            _automationEventLogService.InsertEmail(automationEventAction.ActionType,
                automationEventAction.AutomationEventId, eventSource, ticket,
                subject.Truncate(256, true), userR?.Email, userR == null || string.IsNullOrEmpty(userR.Email));
        }

        /// <summary>
        /// Replaces the ticket tokens one after another. A null value, such as a missing service,
        /// simply removes its token, because string.Replace with a null replacement deletes the
        /// match. A value that itself contains a later token, such as a subject holding
        /// {{TICKET_REF}}, is replaced too.
        /// </summary>
        private static string ReplaceStringConstants(string replacedString, Ticket ticket, bool urlEncode)
        {
            return replacedString.Replace("{{TICKET_ID}}",
                    urlEncode ? HttpUtility.UrlEncode(ticket.Id.ToString()) : ticket.Id.ToString())
                .Replace("{{TICKET_SERVICE}}", urlEncode ? HttpUtility.UrlEncode(ticket.Service?.Name) : ticket.Service?.Name)
                .Replace("{{TICKET_SUBJECT}}", urlEncode ? HttpUtility.UrlEncode(ticket.Subject) : ticket.Subject)
                .Replace("{{TICKET_REF}}", urlEncode ? HttpUtility.UrlEncode(ticket.TicketREF) : ticket.TicketREF)
                .Replace("{{TICKET_SUBMITTEREMAIL}}",
                    urlEncode ? HttpUtility.UrlEncode(ticket.Submitter?.Email) : ticket.Submitter?.Email);
        }

        /// <summary>
        /// Asks for the first ticket message as this user would see it, passing the user's key and
        /// operator flags, and uses the user's own culture and time zone.
        /// </summary>
        private static void ReplaceTicketConstants(Ticket ticket, MembershipUserR toUser, ref string subject,
            ref string body)
        {
            TicketUserMessage firstTicketUserMessage = _ticketService.GetFirstTicketUserMessage(ticket.Id, toUser.UserProviderKey, toUser.IsOperator, toUser.IsSuperOperator);

            ReplaceTicketConstants(ticket, toUser.Culture, toUser.TimeZone, firstTicketUserMessage, ref subject,ref body);
        }

        /// <summary>
        /// With no particular recipient, the first ticket message is requested without a user
        /// filter.
        /// </summary>
        private static void ReplaceTicketConstants(Ticket ticket, CultureInfo culture, TimeZoneInfo timeZone, ref string subject, ref string body)
        {
            TicketUserMessage firstTicketUserMessage = _ticketService.GetFirstTicketUserMessage(ticket.Id);

            ReplaceTicketConstants(ticket, culture, timeZone, firstTicketUserMessage, ref subject, ref body);
        }

        /// <summary>
        /// Fills the percent tokens. Ticket text that goes into the body is HTML-encoded, while the
        /// subject gets raw text. Customer and service fall back to an em dash when missing.
        /// </summary>
        private static void ReplaceTicketConstants(Ticket ticket, CultureInfo culture, TimeZoneInfo timeZone, TicketUserMessage firstTicketUserMessage, ref string subject, ref string body)
        {

            subject = subject.Replace("%TICKETREF%", ticket.TicketREF);
            body = body.Replace("%TICKETREF%", ticket.TicketREF);

            // The trailing slash is trimmed from BaseUrl so exactly one slash comes before
            // Tickets. The %URL% token is replaced only in the body, as an anchor showing the same
            // address.
            string fullTicketUrl = RequestorConfig.loadedConfig.BaseUrl.TrimEnd('/') + "/Tickets/Show/" +
                                   ticket.TicketREF;
            string linkTicketREF = "<a href=\"" + fullTicketUrl + "\" >" + fullTicketUrl + "</a>";

            body = body.Replace("%URL%", linkTicketREF);

            // Uses the given culture for the ticket type's display text.
            subject = subject.Replace("%TICKETTYPE%", ticket.TicketType.GetText(culture));
            body = body.Replace("%TICKETTYPE%", ticket.TicketType.GetText(culture));
            subject = subject.Replace("%SUBJECT%", ticket.Subject);
            body = body.Replace("%SUBJECT%", HttpUtility.HtmlEncode(ticket.Subject));

            // With a time zone, the creation time is converted from UTC and shown in the short
            // date and time pattern. Without one, the raw UTC value is shown with a " UTC" suffix.
            subject = subject.Replace("%CREATED%",
                timeZone != null
                    ? $"{TimeZoneInfo.ConvertTimeFromUtc(ticket.CreatedUTC, timeZone):g}"
                    : ticket.CreatedUTC + " UTC");
            body = body.Replace("%CREATED%",
                timeZone != null
                    ? $"{TimeZoneInfo.ConvertTimeFromUtc(ticket.CreatedUTC, timeZone):g}"
                    : ticket.CreatedUTC + " UTC");

            subject = subject.Replace("%CUSTOMER%", ticket.Customer != null ? ticket.Customer.Name : "—");
            body = body.Replace("%CUSTOMER%", ticket.Customer != null ? HttpUtility.HtmlEncode(ticket.Customer.Name) : "—");
            subject = subject.Replace("%SERVICE%", ticket.Service != null ? ticket.Service.Name : "—");
            body = body.Replace("%SERVICE%", ticket.Service != null ? HttpUtility.HtmlEncode(ticket.Service.Name) : "—");

           

            // When there is no first message, %MESSAGETEXT% stays in the body unchanged.
            if (firstTicketUserMessage != null)
            {
                body = body.Replace("%MESSAGETEXT%",
                    EmailStringUtils.GetMessageFormatAccordingToRqSettings(firstTicketUserMessage));
            }
        }

        /// <summary>
        /// Run all active automation event on user
        /// </summary>
        public static List<AutomationEventActionEnum> CheckAndRunAutomationEvents(User user,
            AutomationEventSourceEnum eventSource, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // User events have no condition check, so every available event runs.
            // StopProcessingOtherRules ends the loop after the first event that has it set.
            List<AutomationEventActionEnum> appliedActions = new List<AutomationEventActionEnum>();

            foreach (AutomationEvent automationEvent in _automationEventService
                .GetAllAvailableAutomationEvents(AutomationEventAreaTypeEnum.User, eventSource))
            {
                DoAutomationEventAction(user, automationEvent, eventSource, actionInterfaceSource, ref appliedActions);

                if (automationEvent.StopProcessingOtherRules)
                {
                    break;
                }
            }

            return appliedActions;
        }


        /// <summary>
        /// Do all actions in automation envent
        /// </summary>
        public static void DoAutomationEventAction(User user, AutomationEvent automationEvent,
            AutomationEventSourceEnum automationEventSource, ActionInterfaceSourceEnum actionInterfaceSource,
            ref List<AutomationEventActionEnum> appliedActions)
        {
            // Only SendWebhook is supported. Unlike the ticket overload there is no try block, so
            // any other type throws to the caller and aborts the remaining actions and events,
            // with that type already added to appliedActions.
            foreach (var action in automationEvent.Actions.OrderBy(o => o.Index))
            {
                //if called from public api do not perform, that action in automation event
                if (actionInterfaceSource == ActionInterfaceSourceEnum.Api && action.DenyIfApi)
                {
                    continue;
                }

                appliedActions.Add(action.ActionType);

                switch (action.ActionType)
                {
                    case AutomationEventActionEnum.SendWebhook:
                        SendWebhook(action, automationEventSource, user);
                        break;

                    default:
                        throw new NotImplementedException(
                            "DoAutomationEventAction User Not implemented action");
                }
            }
        }


        /// <summary>
        /// The user tokens go through the same chained Replace as for tickets. The last-update time
        /// uses the round-trip "o" format, and null values remove their tokens.
        /// </summary>
        private static string ReplaceStringConstants(string replacedString, User user, bool urlEncode)
        {
            return replacedString.Replace("{{ID}}",
                    urlEncode ? HttpUtility.UrlEncode(user.Id.ToString()) : user.Id.ToString())
                .Replace("{{USERNAME}}", urlEncode ? HttpUtility.UrlEncode(user.UserName) : user.UserName)
                .Replace("{{FIRSTNAME}}", urlEncode ? HttpUtility.UrlEncode(user.UserDetail?.FirstName) : user.UserDetail?.FirstName)
                .Replace("{{LASTNAME}}", urlEncode ? HttpUtility.UrlEncode(user.UserDetail?.LastName) : user.UserDetail?.LastName)
                .Replace("{{FULLNAME}}", urlEncode ? HttpUtility.UrlEncode(user.FullName) : user.FullName)
                .Replace("{{EMAIL}}", urlEncode ? HttpUtility.UrlEncode(user.Email) : user.Email)
                .Replace("{{LASTUPDATEDUTC}}",
                    urlEncode
                        ? HttpUtility.UrlEncode(user.LastUpdatedUtc?.ToString("o"))
                        : user.LastUpdatedUtc?.ToString("o"));
        }

        /// <summary>
        /// Same queue-then-log flow as the ticket webhook, but the user goes into the log's user
        /// slot, with the ticket slot left null.
        /// </summary>
        private static void SendWebhook(AutomationEventAction automationEventAction,
            AutomationEventSourceEnum eventSource, User user)
        {
            string replacedUrl = ReplaceStringConstants(automationEventAction.Url.Trim(), user, true);
            string replacedBody = ReplaceStringConstants(automationEventAction.Text, user, false);

            _webHookQueueItemService.Insert(automationEventAction.AutomationEventId, replacedUrl,
                replacedBody, automationEventAction.FormMethod.Value,
                automationEventAction.ContentType, automationEventAction.UserName,
                automationEventAction.Password,
                automationEventAction.Authentication);

            _automationEventLogService.InsertWebRequest(automationEventAction.ActionType,
                automationEventAction.AutomationEventId, eventSource, null,
                user, null, null, null, true);
        }


        /// <summary>
        /// Run all active automation event on customer
        /// </summary>
        public static List<AutomationEventActionEnum> CheckAndRunAutomationEvents(Customer customer,
            AutomationEventSourceEnum eventSource, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // The customer area follows the user area: no conditions, every available event runs,
            // and the first event with the stop flag ends the loop.
            List<AutomationEventActionEnum> appliedActions = new List<AutomationEventActionEnum>();

            foreach (AutomationEvent automationEvent in _automationEventService
                .GetAllAvailableAutomationEvents(AutomationEventAreaTypeEnum.Customer, eventSource))
            {
                DoAutomationEventAction(customer, automationEvent, eventSource, actionInterfaceSource,
                    ref appliedActions);

                if (automationEvent.StopProcessingOtherRules)
                {
                    break;
                }
            }

            return appliedActions;
        }
        
        /// <summary>
        /// Do all actions in automation envent
        /// </summary>
        public static void DoAutomationEventAction(Customer customer, AutomationEvent automationEvent,
            AutomationEventSourceEnum automationEventSource, ActionInterfaceSourceEnum actionInterfaceSource, ref List<AutomationEventActionEnum> appliedActions)
        {
            // Only SendWebhook is handled. Any other type throws out of this method, since there
            // is no catch here.
            foreach (var action in automationEvent.Actions.OrderBy(o => o.Index))
            {
                //if called from public api do not perform, that action in automation event
                if (actionInterfaceSource == ActionInterfaceSourceEnum.Api && action.DenyIfApi)
                {
                    continue;
                }

                appliedActions.Add(action.ActionType);

                switch (action.ActionType)
                {
                    case AutomationEventActionEnum.SendWebhook:
                        SendWebhook(action, automationEventSource, customer);
                        break;

                    default:
                        throw new NotImplementedException(
                            "DoAutomationEventAction Customer Not implemented action");
                }
            }
        }
        
        
        /// <summary>
        /// Customers expose three tokens; a null last-update time removes {{LASTUPDATEDUTC}}.
        /// </summary>
        private static string ReplaceStringConstants(string replacedString, Customer customer, bool urlEncode)
        {
            return replacedString.Replace("{{ID}}",
                    urlEncode ? HttpUtility.UrlEncode(customer.Id.ToString()) : customer.Id.ToString())
                .Replace("{{NAME}}", urlEncode ? HttpUtility.UrlEncode(customer.Name) : customer.Name)
                .Replace("{{LASTUPDATEDUTC}}", urlEncode ? HttpUtility.UrlEncode(customer.LastUpdatedUtc?.ToString("o")) : customer.LastUpdatedUtc?.ToString("o"));
        }
        
        /// <summary>
        /// The URL gets encoded values and the body raw ones, as in the other webhook variants; the
        /// customer goes into the log's customer slot.
        /// </summary>
        private static void SendWebhook(AutomationEventAction automationEventAction, AutomationEventSourceEnum eventSource, Customer customer)
        {
            string replacedUrl = ReplaceStringConstants(automationEventAction.Url.Trim(), customer, true);
            string replacedBody =
                ReplaceStringConstants(automationEventAction.Text, customer, false);

            _webHookQueueItemService.Insert(automationEventAction.AutomationEventId, replacedUrl,
                replacedBody, automationEventAction.FormMethod.Value,
                automationEventAction.ContentType, automationEventAction.UserName,
                automationEventAction.Password,
                automationEventAction.Authentication);

            _automationEventLogService.InsertWebRequest(automationEventAction.ActionType,
                automationEventAction.AutomationEventId, eventSource, null,
                null, customer, null, null, true);
        }
        
        
        
        /// <summary>
        /// Run all active automation event on track time record
        /// </summary>
        public static List<AutomationEventActionEnum> CheckAndRunAutomationEvents(TrackTimeRecord trackTimeRecord,
            AutomationEventSourceEnum eventSource)
        {
            // Track-time events take no interface source, so the API check used by the other areas
            // does not apply here.
            List<AutomationEventActionEnum> appliedActions = new List<AutomationEventActionEnum>();

            foreach (AutomationEvent automationEvent in _automationEventService
                .GetAllAvailableAutomationEvents(AutomationEventAreaTypeEnum.TrackTimeRecord, eventSource))
            {
                DoAutomationEventAction(trackTimeRecord, automationEvent, eventSource,
                    ref appliedActions);

                if (automationEvent.StopProcessingOtherRules)
                {
                    break;
                }
            }

            return appliedActions;
        }

        /// <summary>
        /// Do all actions in automation envent
        /// </summary>
        public static void DoAutomationEventAction(TrackTimeRecord trackTimeRecord, AutomationEvent automationEvent,
            AutomationEventSourceEnum automationEventSource,
            ref List<AutomationEventActionEnum> appliedActions)
        {
            // All actions run with no DenyIfApi check, and any type other than SendWebhook throws
            // to the caller.
            foreach (var action in automationEvent.Actions.OrderBy(o => o.Index))
            {
                appliedActions.Add(action.ActionType);

                switch (action.ActionType)
                {
                    case AutomationEventActionEnum.SendWebhook:
                        SendWebhook(action, automationEventSource, trackTimeRecord);
                        break;

                    default:
                        throw new NotImplementedException(
                            "DoAutomationEventAction Track time record Not implemented action");
                }
            }
        }


        private static string ReplaceStringConstants(string replacedString, TrackTimeRecord trackTimeRecord,
            bool urlEncode)
        {
            // {{TICKET_ID}} comes from the record's TicketId, while {{TICKET_REF}} and
            // {{TICKET_SUBJECT}} go through the Ticket navigation; if that is null, those tokens
            // are removed.
            return replacedString.Replace("{{ID}}",
                    urlEncode ? HttpUtility.UrlEncode(trackTimeRecord.Id.ToString()) : trackTimeRecord.Id.ToString())
                .Replace("{{DESCRIPTION}}",
                    urlEncode ? HttpUtility.UrlEncode(trackTimeRecord.Description) : trackTimeRecord.Description)
                .Replace("{{OPERATOR_ID}}",
                    urlEncode
                        ? HttpUtility.UrlEncode(trackTimeRecord.AssignedToUserProviderKey)
                        : trackTimeRecord.AssignedToUserProviderKey)
                .Replace("{{OPERATOR_FULLNAME}}",
                    urlEncode
                        ? HttpUtility.UrlEncode(trackTimeRecord.AssignedToUserFullName)
                        : trackTimeRecord.AssignedToUserFullName)
                .Replace("{{TICKET_REF}}",
                    urlEncode
                        ? HttpUtility.UrlEncode(trackTimeRecord.Ticket?.TicketREF)
                        : trackTimeRecord.Ticket?.TicketREF)
                .Replace("{{TICKET_SUBJECT}}",
                    urlEncode
                        ? HttpUtility.UrlEncode(trackTimeRecord.Ticket?.Subject)
                        : trackTimeRecord.Ticket?.Subject)
                .Replace("{{TICKET_ID}}",
                    urlEncode
                        ? HttpUtility.UrlEncode(trackTimeRecord.TicketId.ToString())
                        : trackTimeRecord.TicketId.ToString());
        }

        /// <summary>
        /// The record goes into the log's track-time slot, and the ticket, user and customer slots
        /// stay null.
        /// </summary>
        private static void SendWebhook(AutomationEventAction automationEventAction,
            AutomationEventSourceEnum eventSource, TrackTimeRecord trackTimeRecord)
        {
            string replacedUrl = ReplaceStringConstants(automationEventAction.Url.Trim(), trackTimeRecord, true);
            string replacedBody = ReplaceStringConstants(automationEventAction.Text, trackTimeRecord, false);

            _webHookQueueItemService.Insert(automationEventAction.AutomationEventId, replacedUrl,
                replacedBody, automationEventAction.FormMethod.Value,
                automationEventAction.ContentType, automationEventAction.UserName,
                automationEventAction.Password,
                automationEventAction.Authentication);

            _automationEventLogService.InsertWebRequest(automationEventAction.ActionType,
                automationEventAction.AutomationEventId, eventSource,
                null, null, null, trackTimeRecord, null, true);
        }
    }
}
