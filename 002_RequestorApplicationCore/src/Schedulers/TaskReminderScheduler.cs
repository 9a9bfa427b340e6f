/*
 * Sends reminder emails for tasks returned as due, addressing each to the task's assignee or, when
 * none is set, to the task's owner. For each task whose user has an email address and passes the
 * notification filter, it takes the TaskReminder template in the user's language, fills its
 * placeholders, queues the email and marks the task as reminded, saving after each task. Any
 * exception ends the loop. The status, duration and count are written to the scheduler log in a
 * finally block.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Linq;
using Requestor.Application.Interfaces;

namespace Requestor.Application.Core.Schedulers
{
  public static class TaskReminderScheduler
  {
    private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();
    private static IEmailNotificationService _emailNotificationService = IoCWorker.Resolve<IEmailNotificationService>();
    private static ITaskService _taskService = IoCWorker.Resolve<ITaskService>();
    private static IEmailQueueService _emailQueueService = IoCWorker.Resolve<IEmailQueueService>();
    private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
    private static INotificationEmailFilterService _notificationEmailFilterService = IoCWorker.Resolve<INotificationEmailFilterService>();

    public static int Run()
    {
      int processedRecordsCount = 0;

      DateTime start = DateTime.UtcNow;
      string errorMessage = null;

      try
      {
        foreach (Domain.Model.Entities.Task task in _taskService.GetTasksForReminder())
        {
          // AssignedTo takes precedence; the owner key is used only when AssignedTo is null or
          // empty.
          MembershipUserR user = !string.IsNullOrEmpty(task.AssignedTo) ? MembershipR.GetUserByUserProviderKey(task.AssignedTo) : MembershipR.GetUserByUserProviderKey(task.UserProviderKey);

          if (user != null && !string.IsNullOrEmpty(user.User.Email))
          {
            // Users who do not pass the filter for this resource are skipped, and their task stays
            // unmarked.
            if (_notificationEmailFilterService.CanSendNotification(user.User.Email, NotificationResourceEnum.TaskReminder))
            {
              EmailNotification notification = _emailNotificationService.GetOrGetNew(NotificationResourceEnum.TaskReminder);

              if (notification != null)
              {
                // Null when no template exists in the user's language, in which case the task is
                // skipped and stays unmarked.
                EmailNotificationLanguage notificationForUser = NotificationForUser(notification, user);
                if (notificationForUser == null)
                  continue;

                string subject = notificationForUser.Subject;
                string body = notificationForUser.Body;

                body = body.Replace("%TASK_NAME%", task.Name);
                subject = subject.Replace("%TASK_NAME%", task.Name);

                // The priority text is localized to the user's culture, so the same task can read
                // differently for two recipients.
                body = body.Replace("%TASK_PRIORITY%", Languages.GetText(task.TaskPriority, user.Culture));
                subject = subject.Replace("%TASK_PRIORITY%", Languages.GetText(task.TaskPriority, user.Culture));

                // Dates are shifted from UTC into the user's time zone and formatted with the
                // general "g" pattern under the current culture, e.g. 14:30 UTC shows as 16:30 for
                // a UTC+2 zone; a missing date becomes an empty string.
                body = body.Replace("%TASK_START%", task.StartDateUtc.HasValue ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(task.StartDateUtc.Value, user.TimeZone)) : "");
                subject = subject.Replace("%TASK_START%", task.StartDateUtc.HasValue ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(task.StartDateUtc.Value, user.TimeZone)) : "");

                body = body.Replace("%TASK_DEADLINE%", task.DueUTC.HasValue ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(task.DueUTC.Value, user.TimeZone)) : "");
                subject = subject.Replace("%TASK_DEADLINE%", task.DueUTC.HasValue ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(task.DueUTC.Value, user.TimeZone)) : "");

                // Each placeholder is replaced in the body and the subject separately, so a
                // template may use any of them in either.
                body = body.Replace("%TASK_DESCRIPTION%", task.Description);
                subject = subject.Replace("%TASK_DESCRIPTION%", task.Description);

                // The email is only queued here; HTML or plain text follows the configuration
                // flag.
                _emailQueueService.Insert(subject, body, RequestorConfig.loadedConfig.EmailNotificationsInHtml, user.User.Email, user.FullName);

                processedRecordsCount++;

                // Update task reminder
                task.ReminderEmailWasSent = true;
                task.ReminderDateUtc = DateTime.UtcNow;

                // Saving per task persists each reminder mark before moving on, so an exception
                // later in the loop leaves the tasks before it marked.
                _unitOfWork.SaveChanges();
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        // Only the message goes to the scheduler log; the full exception goes to the error log.
        errorMessage = e.Message;

        Logs.AddErrorLog(e);
      }
      finally
      {
        _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.TaskReminders, errorMessage == null ? "OK" : errorMessage, DateTime.UtcNow - start, processedRecordsCount, start);
      }

      return processedRecordsCount;
    }

    /// <summary>
    /// Picks the template entry matching the user's language, using the configured default only
    /// when user is null; returns null when no entry matches.
    /// </summary>
    private static EmailNotificationLanguage NotificationForUser(EmailNotification notification, MembershipUserR user)
    {
      LanguageEnum defaultLanguage = RequestorConfig.loadedConfig.DefaultLanguage;
      LanguageEnum lang = user != null ? user.Language : defaultLanguage;

      return notification.EmailNotificationLanguages.FirstOrDefault(fr => fr.Language == lang);
    }
  }
}
