/*
 * Sends due ticket reminders: it loads every unsent reminder whose time is before now, queues the
 * TicketReminder email through the shared notification code when the reminder's user has an email
 * and passes the filter, and marks the reminder sent, saving after each one. A static flag skips
 * the run when a pass is already active, returning 0. The status and timing go to the scheduler
 * log.
 */
using System;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Schedulers
{
  public class TicketReminderScheduler 
  {
    private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();
    private static IEmailNotificationService _emailNotificationService = IoCWorker.Resolve<IEmailNotificationService>();
    private static IEmailQueueService _emailQueueService = IoCWorker.Resolve<IEmailQueueService>();
    private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
    private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
    private static INotificationEmailFilterService _notificationEmailFilterService = IoCWorker.Resolve<INotificationEmailFilterService>();
    private static bool semaphor = false;

    public static int Run()
    {
      int processedRecordsCount = 0;

      if (semaphor == false)
      {
        semaphor = true;

        DateTime start = DateTime.UtcNow;
        string errorMessage = null;

        try
        {
          // ToList loads the matching reminders before the loop, so entries are changed and saved
          // outside the open query; the cutoff is compared in UTC.
          foreach (var rTicket in _ticketService.TicketRemindersQueryable().Where(wh => wh.WasSent == false && wh.DateTimeUtc < DateTime.UtcNow).ToList())
          {
            _emailNotificationService.GetOrGetNew(NotificationResourceEnum.TicketReminder);
            var user = MembershipR.GetUserByUserProviderKey(rTicket.UserProviderKey);

            // The address check uses the reminder's own User, while the queued email is built for
            // the user looked up by provider key.
            if (rTicket.User != null && !string.IsNullOrEmpty(rTicket.User.Email))
            {
              if (_notificationEmailFilterService.CanSendNotification(rTicket.User.Email, NotificationResourceEnum.TicketReminder))
                NotificationCore.InsertEmailToQueue(user, NotificationResourceEnum.TicketReminder, rTicket);
            }

            // The count and the sent mark apply whether or not an email was queued, so filtered or
            // address-less reminders are closed too.
            processedRecordsCount++;

            rTicket.WasSent = true;
            rTicket.ReminderDateUtc = DateTime.UtcNow;
            _unitOfWork.SaveChanges();
          }
        }
        catch (Exception e)
        {
          errorMessage = e.Message;

          Logs.AddErrorLog(e);
        }
        finally
        {
          // Cleared before logging, so an exception from the log call still lets later runs start.
          semaphor = false;
          _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.TicketReminder, errorMessage == null ? "OK" : errorMessage, DateTime.UtcNow - start, processedRecordsCount, start);
        }
      }

      return processedRecordsCount;
    }
  }
}
