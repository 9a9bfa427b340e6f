/*
 * Runs ticket automation events sourced from the ticket timer in one pass. For each available
 * event it queries the event's tickets, narrows them by the archive flag, the event's conditions
 * and a configured cap, runs the event's actions on each ticket and records a run per ticket. A
 * static flag makes a call that arrives while a pass is running return 0 without doing anything.
 * After each pass the scheduler log gets "OK" or the exception message, plus elapsed time, ticket
 * count and start time.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.AutomationEvent
{
    public static class AutomationEventActionScheduler
    {
        /// <summary>
        /// Resolved from the IoC container once, when the class is first used, and shared by every
        /// call to Run.
        /// </summary>
        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();
        private static IAutomationEventService _automationEventService = IoCWorker.Resolve<IAutomationEventService>();
        private static ITicketRepository _ticketRepository = IoCWorker.Resolve<ITicketRepository>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
        private static IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();
        private static IApprovalService _approvalService = IoCWorker.Resolve<IApprovalService>();
        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        
        /// <summary>
        /// Set while a pass runs; a call that finds it set skips the pass, writes no log and
        /// returns 0.
        /// </summary>
        static bool semaphor = false;
        /// <returns>Count of executed ticket actions</returns>
        public static int Run()
        {
            int count = 0;
            if (!semaphor)
            {
                semaphor = true;
                DateTime runTime = DateTime.UtcNow;
                string result = null;
                try
                {
                    var cultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture(RequestorConfig.loadedConfig.DefaultLanguage.ToString());
                    var defaultTimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;

                    foreach (var automationEvent in _automationEventService.GetAllAvailableAutomationEvents( AutomationEventAreaTypeEnum.Ticket, AutomationEventSourceEnum.TicketTimer))
                    {
                        IQueryable<Ticket> tickets;
                        tickets = _ticketRepository.GetTicketsForAutomationEvent(automationEvent);
                        // When this config option is on, archived tickets are left out.
                        if (RequestorConfig.loadedConfig.Automations.PeriodActiveTicketsOnly)
                        {
                            tickets = tickets.Where(x => !x.Archived);
                        }

                        // The event's own conditions become a predicate that is applied on top of
                        // the repository query.
                        var conditionPredicate = AutomationEventActionCore.CreatePredicateIfAnyAutomationEventHasAnyCondition(automationEvent);
                        tickets = tickets.Where(conditionPredicate);

                        // A null or non-positive maximum leaves the query uncapped; the cap
                        // applies per event, so with 50 and three events up to 150 tickets can be
                        // handled.
                        if (RequestorConfig.loadedConfig.Automations.PeriodMaximumTickets > 0)
                        {
                            tickets = tickets.Take(RequestorConfig.loadedConfig.Automations.PeriodMaximumTickets.Value);
                        }
                        // ToList runs the query once, so the ticket set is fixed before any action
                        // is executed.
                        foreach (var ticket in tickets.ToList())
                        {
                            AutomationEventActionCore.DoAutomationEventAction(ticket, automationEvent, AutomationEventSourceEnum.TicketTimer, ActionInterfaceSourceEnum.Automatic, out List<AutomationEventActionEnum> allExecutedActions);
                            {
                                // Each processed ticket gets a run record and adds one to the
                                // count, whichever actions were executed.
                                _automationEventService.InsertAutomationEventRun(ticket.Id, automationEvent.Id);
                                count++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the remaining events and tickets; its message replaces
                    // "OK" in the log, and the count keeps the tickets handled before it.
                    result = ex.Message;
                    Logs.AddErrorLog(ex);
                }
                finally
                {
                    // Cleared in finally so that a failed pass does not block later calls.
                    semaphor = false;
                }
                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.Automations, result == null ? "OK" : result, DateTime.UtcNow - runTime, count, runTime);
            }
            return count;
        }
    }
}
