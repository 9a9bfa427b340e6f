/*
 * Adds deadline warning notifications for the tickets that GetTicketsToSlaNotificate returns for a
 * 90 percent threshold. It records that threshold on each ticket, saves all tickets with one call,
 * and writes a scheduler log entry. There is no try/catch, so an exception propagates to the
 * caller and no log entry is written for that run.
 */
using Requestor.Application.Core.Notifications;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using Requestor.Application.Interfaces;

namespace Requestor.Application.Core.Schedulers
{
    public static class DeadlineWarning
    {
		#region Dependency injection

		private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        #endregion Dependency injection

        public static int MakeDeadlineWarningNotifications()
        {
            DateTime start = DateTime.UtcNow;

            int count = 0;
            // The same value drives the query, the "90%" text in the notification and the value
            // stored on each ticket.
            int percentage = 90;

            List<Ticket> list = _ticketService.GetTicketsToSlaNotificate(percentage);
            foreach (Ticket t in list)
            {
                NotificationCore.AddNotifications(NotificationResourceEnum.TicketDeadlineWarning, t, percentage: percentage + "%");
                // Stores the threshold just notified on the ticket; the change is persisted by the
                // single save below.
                t.DeadlineLastNotificatedPercentage = percentage;
                count++;
            }

            if (count > 0)
            {
                // Skipped when no ticket matched, so an empty run makes no database call.
                _unitOfWork.SaveChanges();
            }

            _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.MakeDeadlineWarningNotifications, "OK", DateTime.UtcNow - start, count, start);

            // Returns the list size, which equals count because every listed ticket is processed.
            return list.Count;
        }

    }
}
