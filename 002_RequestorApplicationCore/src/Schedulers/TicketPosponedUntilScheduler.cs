/*
 * Finds postponed tickets whose postponement time has passed and ends each postponement through
 * the workflow, counting the ones that succeed. A static flag guards Run. Every run, including one
 * ended by an exception, writes one scheduler log entry with the count, the duration and either OK
 * or the error message.
 */
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Schedulers
{
    /// <summary>
    /// Static job that cancels the postponement of every postponed ticket whose PostponedUntilUtc
    /// has passed, through the workflow's CancelPostponementByAutomation action of its type.
    /// Returns how many postponements were canceled.
    /// </summary>
    public static class TicketPosponedUntilScheduler
    {
        #region Dependency injection

        /// <summary>
        /// Resolved once, when the class is first used, and shared by every run.
        /// </summary>
        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        #endregion Dependency injection

        /// <summary>
        /// The postponed state of each ticket type and the action that ends it automatically.
        /// </summary>
        private static readonly Dictionary<TicketStateEnum, TicketActionEnum> CancelActions = new Dictionary<TicketStateEnum, TicketActionEnum>
        {
            { TicketStateEnum.IncidentPostponed, TicketActionEnum.IncidentCancelPostponementByAutomation },
            { TicketStateEnum.ServiceRequestPostponed, TicketActionEnum.ServiceRequestCancelPostponementByAutomation },
            { TicketStateEnum.ProblemPostponed, TicketActionEnum.ProblemCancelPostponementByAutomation },
        };

        /// <summary>
        /// Set for the length of a run and cleared in the finally block.
        /// </summary>
        private static bool semaphor = false;

        public static int Run()
        {
            int ret = 0;

            // Re-entry guard, as in the other schedulers: an overlapping run returns 0.
            if (semaphor)
            {
                return ret;
            }

            semaphor = true;

            DateTime executionStart = DateTime.UtcNow;
            string error = null;

            try
            {
                // The keys of CancelActions are the only states queried, so the CancelActions
                // lookup in the loop always finds an action for each ticket returned.
                List<TicketStateEnum> postponedStates = CancelActions.Keys.ToList();
                // Taken once, so every ticket is compared against the same instant.
                DateTime utcNow = DateTime.UtcNow;

                List<Ticket> tickets = _ticketService.Query()
                    .Where(t => t.PostponedUntilUtc != null && t.PostponedUntilUtc < utcNow && postponedStates.Contains(t.TicketState))
                    .ToList();

                foreach (Ticket ticket in tickets)
                {
                    // A result with Success false is neither counted nor logged here. An exception
                    // instead stops the remaining tickets and is recorded by the catch, with ret
                    // keeping the count reached so far.
                    OperationMessage operationMessage = Workflow.DoAction(ticket.Id, null, CancelActions[ticket.TicketState], null, ActionInterfaceSourceEnum.Automatic);

                    if (operationMessage.Success)
                    {
                        ret++;
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                semaphor = false;

                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.TicketPosponementCancel, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }
    }
}
