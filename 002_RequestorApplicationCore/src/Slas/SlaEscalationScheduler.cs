/*
 * Periodic job that escalates ticket SLAs that have run past their deadline. For each ticket SLA
 * returned for escalation, it gets the time left. Every escalation of that SLA whose TimeOut has
 * been exceeded, and which is not yet recorded for the ticket, notifies a set of users, writes a
 * system message on the ticket and records a TicketSlaEscalation, so it fires only once. Services
 * are resolved once into static fields shared by all calls, and a static flag makes a call during
 * a running pass return 0 without doing work.
 */
using System;
using LinqKit;
using System.Collections.Generic;
using System.Linq;
using System.Web.WebSockets;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Slas
{
    public static class SlaEscalationScheduler
    {
        private static ISlaService _slaService = IoCWorker.Resolve<ISlaService>();
        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();
        private static INotificationService _notificationService = IoCWorker.Resolve<INotificationService>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
        /// <summary>
        /// Set for the duration of a pass and cleared in finally, so an exception does not leave it
        /// set.
        /// </summary>
        private static bool semaphor = false;

        /// <summary>
        /// Returns the number of escalations fired. If an exception ends the pass, it is logged,
        /// the count reached so far is returned and the scheduler log is not updated.
        /// </summary>
        public static int Run()
        {
            int escalationsCount = 0;
            if (semaphor == false)
            {
                semaphor = true;
                try
                {
                    DateTime startTime = DateTime.UtcNow;
                    foreach (TicketSla ticketSla in _slaService.GetTicketSlasForEscalationProcess())
                    {
                        // A null time left skips this ticket SLA entirely, including the save at
                        // the end of the block.
                        TimeSpan? timeLeft = _slaService.GetTimeLeft(ticketSla);
                        if (timeLeft.HasValue)
                        {
                            foreach (SlaEscalation slaEscalation in ticketSla.Sla.SlaEscalations)
                            {
                                // timeLeft goes negative once the deadline passes, and an
                                // escalation fires when the overdue amount reaches its TimeOut.
                                // Example: with TimeOut 30 min, timeLeft -45 min gives -45 <= -30,
                                // so it fires; at -10 min it waits for a later run.
                                if (!slaEscalation.TicketSlaEscalations.Any(x => x.TicketId == ticketSla.TicketId) && timeLeft.Value <= -slaEscalation.TimeOut)
                                {
                                    //notifikacia
                                    HashSet<string> usersToNotify = new HashSet<string>();
                                    slaEscalation.SlaEscalationUsers.Select(x => x.UserProviderKey).ToList().ForEach(x => usersToNotify.Add(x));
                                    bool escalateTicketManager = slaEscalation.EscalateTicketManager;
                                    if (slaEscalation.EscalateTicketSolver)
                                    {
                                        if (ticketSla.Ticket.SolverKey != null)
                                        {
                                            usersToNotify.Add(ticketSla.Ticket.SolverKey);
                                        }
                                        else
                                        {
                                            // With no solver assigned, the escalation falls back
                                            // to the service managers even if
                                            // EscalateTicketManager was off.
                                            escalateTicketManager = true;
                                        }
                                    }
                                    //pridanie managerov servisu - iba managerov daneho typu requestu
                                    if (escalateTicketManager && ticketSla.Ticket.Service != null)
                                    {
                                        ticketSla.Ticket.Service.Managers.Where(x => x.TicketType == ticketSla.Ticket.TicketType
                                        ).ForEach(x => usersToNotify.Add(x.UserProviderKey));
                                    }

                                    if (usersToNotify.Count > 0)
                                    {
                                        // Email defaults to on when the ticket SLA has no goal.
                                        bool sendEmail = ticketSla.SlaGoal != null ? ticketSla.SlaGoal.SendEmail : true;
                                        NotificationCore.AddNotifications(NotificationResourceEnum.TicketSlaEscalated, usersToNotify.ToList(), ticketSla.Ticket, true, ticketSla, sendEmail);
                                        _ticketService.InsertSysMessage(ticketSla.Ticket, TicketSysMessageResourceEnum.TicketSlaEscalated, true, ticketSla.Sla.Name, null, string.Join(", ", MembershipR.GetUsersByUserProviderKeys(usersToNotify.ToList()).Select(x => x.FullName_LastNameFirst)), null);
                                    }
                                    // The escalation is recorded even when nobody was notified, so
                                    // it is still marked done and counted.
                                    slaEscalation.TicketSlaEscalations.Add(new TicketSlaEscalation()
                                    {
                                        Ticket = ticketSla.Ticket,
                                        CreatedUtc = DateTime.UtcNow
                                    });

                                    // Changes are saved after each escalation, so escalations that
                                    // already fired stay recorded if a later one throws.
                                    _unitOfWork.SaveChanges();

                                    escalationsCount++;
                                }
                            }
                            _unitOfWork.Save(ticketSla);
                        }
                    }
                    // Writes the start time, duration and count, but only after a pass that
                    // finished without an exception.
                    _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.SlaEscalations, "OK", DateTime.UtcNow - startTime, escalationsCount, startTime);
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog(ex);
                }
                finally
                {
                    semaphor = false;
                }
            }
            return escalationsCount;
        }


    }
}
