/*
 * Assigns queued tickets to operators according to the enabled automatic assignment rules, taken
 * in ascending Index order. For each rule, the root nodes of its condition tree filter unarchived
 * tickets in the two queue states. The operators returned for that rule, optionally narrowed to
 * those active in chat memory, are then handed tickets one by one, each time to the operator with
 * the fewest tickets still under the rule's maximum. Assignments go through Workflow.DoAction, and
 * each success raises that operator's in-memory count so later tickets in the same run see it. A
 * Monitor lock makes overlapping calls return 0, and each run that gets the lock writes one
 * scheduler log entry.
 */
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Requestor.Application.Interfaces;

namespace Requestor.Application.Core.Schedulers
{
    public static class AutomaticTicketAssignmentScheduler
    {
        #region Dependency injection

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static IAutomaticTicketAssignmentService _automaticTicketAssignmentService = IoCWorker.Resolve<IAutomaticTicketAssignmentService>();

        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        private static IUserService _userService = IoCWorker.Resolve<IUserService>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        #endregion Dependency injection

        /// <summary>
        /// Guards Run so that only one call at a time processes the rules.
        /// </summary>
        private static readonly object lockObject = new object();

        /// <summary>
        /// Automatic ticket assignment scheduler
        /// </summary>
        /// <returns></returns>
        public static int Run()
        {
            int ret = 0;

            bool lockTaken = false;
            try
            {
                // TryEnter with no timeout returns false at once when another call holds the lock,
                // so an overlapping call never waits.
                lockTaken = Monitor.TryEnter(lockObject);
                if (lockTaken == false)
                {
                    // Returning here skips the inner finally, so a skipped call writes no
                    // scheduler log entry.
                    return ret;
                }

                DateTime executionStart = DateTime.UtcNow;
                string error = null;

                try
                {
                    // The rules are loaded into a list before the loop, so the query is finished
                    // before tickets are assigned.
                    foreach (AutomaticTicketAssignment ata in _automaticTicketAssignmentService.AutomaticTicketAssignmentsQueryable().Where(x => x.Enable).OrderBy(x => x.Index).ToList())
                    {
                        // Jeżeli dotyczy tylko przypisywania do online operatorów to sprawdzamy czy jakikolwiek operator jest aktywny
                        if (ata.AssignToOnlineOperatorsOnly == true &&
                            ChatMemoryStorage.Users.Any(y => y.IsActive == true) == false)
                        {
                            continue;
                        }

                        // Only conditions with no parent are passed on; the predicate below is
                        // built from these roots.
                        List<TicketCondition> treeRoot = ata.Conditions.OfType<TicketCondition>().Where(x => x.ParentTicketConditionId.HasValue == false).OrderBy(x => x.Index).ToList();

                        // Only unarchived incidents and service requests waiting in the queue
                        // are picked up, oldest first, so earlier tickets get operators
                        // first.
                        List<Ticket> tickets = _ticketService.Query()
                            .Where(x => x.Archived == false && new TicketStateEnum[] { TicketStateEnum.IncidentInQueue, TicketStateEnum.ServiceRequestInQueue }.Contains(x.TicketState))
                            .Where(TicketConditionStuff.CreatePredicateFromTree(treeRoot))
                            .OrderBy(x => x.CreatedUTC).ToList();

                        if (tickets.Any() == true)
                        {
                            // Each entry pairs a user with a ticket count for this rule; the count
                            // drives both the limit check and the ordering below.
                            List<GetUsersWithTicketsCountResult> availableOperators = _automaticTicketAssignmentService.GetUsersWithTicketsCount(ata.Id).ToList();

                            // Jeżeli dotyczy tylko przypisywania do online operatorów to wyrzucamy offline operatorów
                            if (ata.AssignToOnlineOperatorsOnly == true)
                            {
                                // An operator stays only if some active chat user has a
                                // UserProviderKey equal to that operator's user Id.
                                availableOperators = availableOperators.Where(x => ChatMemoryStorage.Users.Any(y => y.IsActive == true && y.UserProviderKey == x.User.Id)).ToList();
                            }

                            if (availableOperators.Any() == true)
                            {
                                foreach (Ticket ticket in tickets)
                                {
                                    // wycinamy operatorów którzy mają przekroczoną dozwoloną liczbę ticketów
                                    availableOperators = availableOperators.Where(x => ata.MaximumTickets.HasValue == false || x.TicketsCount < ata.MaximumTickets.Value).OrderBy(x => x.TicketsCount).ToList();

                                    // pozostali nie mają przekroczonego dozwolonego limitu więc możemy wybierać
                                    if (availableOperators.Any() == false)
                                    {
                                        // Leaves only this rule's ticket loop; the remaining rules
                                        // still run with their own operator lists.
                                        break;
                                    }

                                    GetUsersWithTicketsCountResult bestOperator = availableOperators.First();

                                    // Maps each queue state to the assignment action the workflow
                                    // runs for it; a ticket whose state is not a key is skipped.
                                    Dictionary<TicketStateEnum, TicketActionEnum> dict = new Dictionary<TicketStateEnum, TicketActionEnum>()
                                    {
                                        { TicketStateEnum.IncidentInQueue, TicketActionEnum.IncidentAssignByATA },
                                        { TicketStateEnum.ServiceRequestInQueue, TicketActionEnum.ServiceRequestAssignByATA }
                                    };

                                    if (dict.ContainsKey(ticket.TicketState) == true)
                                    {
                                        // Passes the rule to the workflow along with the chosen
                                        // operator's user Id and the automatic interface source.
                                        OperationMessage message = Workflow.DoAction(ticket.Id, null, dict[ticket.TicketState], bestOperator.User.Id, ActionInterfaceSourceEnum.Automatic, true, false, automaticTicketAssignment: ata);
                                        if (message.Success == true)
                                        {
                                            // Updating the count in memory lets the next
                                            // iteration's limit filter and sort account for this
                                            // assignment without reloading.
                                            bestOperator.TicketsCount++;

                                            _automaticTicketAssignmentService.InsertLog(ata, ticket, bestOperator.User);

                                            ret++;
                                        }
                                        else
                                        {
                                            // A failed action does not stop the loop. Its message
                                            // replaces any earlier one and is logged instead of
                                            // "OK", even when other tickets were assigned.
                                            error = message.Message;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends all remaining rules for this run; ret keeps the
                    // assignments already made.
                    error = ex.Message;

                    Logs.AddErrorLog(ex);
                }
                finally
                {
                    // Sits inside the lock's try, so it runs only for calls that took the lock,
                    // and it runs whether or not an exception occurred.
                    _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.AutomaticTicketAssignments, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
                }

            }
            finally
            {
                if (lockTaken == true)
                {
                    // Exit is called only when TryEnter succeeded, because releasing a Monitor the
                    // thread does not hold throws.
                    Monitor.Exit(lockObject);
                }
            }

            return ret;
        }
    }
}
