/*
 * Sends e-mail reminders for the calendar event reminders returned by GetEventsForReminder. Each
 * reminder is marked sent and saved before the next one is handled. For an event set to remind
 * everyone on a shared calendar, recipients are all operators or the calendar's selected operators
 * and groups; otherwise the only recipient is the calendar owner. For each recipient with an
 * e-mail address that passes the notification filter, the template in the recipient's language has
 * its placeholders filled from the event. The body is HTML-encoded when configured, and the result
 * is placed in the e-mail queue. A static flag skips overlapping runs, and each run that proceeds
 * writes one scheduler log entry.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Requestor.Application.Interfaces;

namespace Requestor.Application.Core.Schedulers
{
    public static class CalendarSchedulerScheduler
    {
		#region  Dependency injection

		private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static ICalendarSchedulerService _calendarSchedulerService = IoCWorker.Resolve<ICalendarSchedulerService>();

        private static IEmailNotificationService _emailNotificationService = IoCWorker.Resolve<IEmailNotificationService>();

        private static IEmailQueueService _emailQueueService = IoCWorker.Resolve<IEmailQueueService>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        private static INotificationEmailFilterService _notificationEmailFilterService = IoCWorker.Resolve<INotificationEmailFilterService>();

        #endregion Dependency injection

        /// <summary>
        /// Set for the length of a run; while it is set, Run returns 0 without writing a log entry.
        /// </summary>
        private static bool semaphor = false;

        /// <summary>
        /// Calendar scheduler
        /// </summary>
        /// <returns></returns>
        public static int Run()
        {
            int ret = 0;

            if (semaphor)
            {
                return ret;
            }

            semaphor = true;

            DateTime executionStart = DateTime.UtcNow;
            string error = null;

            try
            {
                foreach (CalendarSchedulerEventReminder reminder in _calendarSchedulerService.GetEventsForReminder())
                {
                    // While the membership cache is being updated, an all-operators reminder is
                    // skipped before WasSent is set, so it is left unsent and not saved.
                    if (reminder.CalendarSchedulerEvent.SendReminderForEveryone == true && 
                        reminder.CalendarSchedulerEvent.Calendar.Share == true && 
                        reminder.CalendarSchedulerEvent.Calendar.ShareType == CalendarSchedulerShareTypeEnum.AllOperators && 
                        MembershipR.CacheIsBeingUpdated == true)
                    {
                        // W zasadzie to powinno systemem okiełznane żeby się nie zdarzało ale ponieważ ta opcja tym bardziej w przypadku 
                        // przeklejania bazy danych może łatwo prowadzić do wyłapania SQLException na określonej tabeli to na wszelki wypadek sprawdzam
                        continue;
                    }

                    // Remains empty when no recipient is found, for example with an unknown share
                    // type or a missing owner. The reminder is still marked sent below.
                    List<MembershipUserR> users = new List<MembershipUserR>();

                    if (reminder.CalendarSchedulerEvent.SendReminderForEveryone == true && reminder.CalendarSchedulerEvent.Calendar.Share == true)
                    {
                        // reminder dla wszystkich z kalendarza

                        switch (reminder.CalendarSchedulerEvent.Calendar.ShareType)
                        {
                            case CalendarSchedulerShareTypeEnum.AllOperators:
                                // wszyscy operatorzy
                                users.AddRange(MembershipR.GetUsersInRole(Roles.RolesEnum.Operator));
                                break;
                            case CalendarSchedulerShareTypeEnum.SelectedOperators:
                                // lista operatorów w kalendarzu
                                users.AddRange(MembershipR.GetUsersByUserProviderKeys(reminder.CalendarSchedulerEvent.Calendar.CalendarSchedulerUsers.Select(sl => sl.UserProviderKey).ToList()));
                                // Union merges group members into the directly listed users,
                                // dropping duplicates only as far as MembershipUserR equality
                                // recognises them.
                                users = users.Union(MembershipR.GetUsersByUserProviderKeys(reminder.CalendarSchedulerEvent.Calendar.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList())).ToList();
                                break;
                        }
                    }
                    else
                    {
                        // reminder dla właściciela kalendarza
                        if (string.IsNullOrEmpty(reminder.CalendarSchedulerEvent.Calendar.UserProviderKey) == false)
                        {
                            // Used when the event does not remind everyone or the calendar is not
                            // shared; a calendar with no owner key, or an owner key with no
                            // matching user, gets no e-mail.
                            MembershipUserR user = MembershipR.GetUserByUserProviderKey(reminder.CalendarSchedulerEvent.Calendar.UserProviderKey);
                            if (user != null)
                            {
                                users.Add(user);
                            }
                        }
                    }

                    NotificationResourceEnum notificationResource;
                    if (reminder.CalendarSchedulerEvent is CalendarSchedulerEventClassic)
                    {
                        notificationResource = NotificationResourceEnum.CalendarSchedulerEventClassic;
                    }
                    else if (reminder.CalendarSchedulerEvent is CalendarSchedulerEventUnavailability)
                    {
                        notificationResource = NotificationResourceEnum.CalendarSchedulerEventUnavailability;
                    }
                    else
                    {
                        // An event of any other type throws and ends the whole run; reminders
                        // handled earlier in the loop have already been saved.
                        throw new NotImplementedException();
                    }

                    // Fetches the notification template for the event type.
                    EmailNotification not = _emailNotificationService.GetOrGetNew(notificationResource);

                    CalendarSchedulerEvent evnt = reminder.CalendarSchedulerEvent;
                    foreach (MembershipUserR user in users)
                    {
                        User userIdentity = user.User;
                        // Users with no identity, an empty e-mail address or a filter that blocks
                        // this notification type are skipped without error.
                        if (userIdentity != null && string.IsNullOrEmpty(userIdentity.Email) == false && _notificationEmailFilterService.CanSendNotification(userIdentity.Email, notificationResource))
                        {
                            // When no template exists for the user's language, nothing is queued
                            // for that user, but the reminder is still marked sent.
                            EmailNotificationLanguage el = NotificationForUser(not, user);
                            if (el != null)
                            {
                                string subject = el.Subject;
                                subject = subject.Replace("%TITLE%", evnt.Title);
                                subject = subject.Replace("%CATEGORYNAME%", evnt.CalendarCategory?.Name);
                                subject = subject.Replace("%CALENDARNAME%", evnt.Calendar?.Name);
                                subject = subject.Replace("%DESCRIPTION%", evnt.Description);
                                // Timed events are converted from UTC to the recipient's time zone
                                // and printed in the general short format. All-day events print
                                // only the short date of the UTC value, with no conversion.
                                subject = subject.Replace("%DATEFROM%", evnt.AllDay == false ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(evnt.DateFromUTC, user.TimeZone)) : string.Format("{0:d}", evnt.DateFromUTC));
                                subject = subject.Replace("%DATETO%", evnt.AllDay == false ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(evnt.DateToUTC, user.TimeZone)) : string.Format("{0:d}", evnt.DateToUTC));

                                string body = el.Body;
                                // Body values go through BodyText, so they are HTML-encoded when
                                // e-mails are sent as HTML; subject values are inserted as they
                                // are.
                                body = body.Replace("%TITLE%", BodyText(evnt.Title));
                                body = body.Replace("%CATEGORYNAME%", BodyText(evnt.CalendarCategory?.Name));
                                body = body.Replace("%CALENDARNAME%", BodyText(evnt.Calendar?.Name));
                                body = body.Replace("%DESCRIPTION%", BodyText(evnt.Description));
                                body = body.Replace("%DATEFROM%", evnt.AllDay == false ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(evnt.DateFromUTC, user.TimeZone)) : string.Format("{0:d}", evnt.DateFromUTC));
                                body = body.Replace("%DATETO%", evnt.AllDay == false ? string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(evnt.DateToUTC, user.TimeZone)) : string.Format("{0:d}", evnt.DateToUTC));

                                if (evnt is CalendarSchedulerEventClassic)
                                {
                                    CalendarSchedulerEventClassic es = evnt as CalendarSchedulerEventClassic;

                                    // Location exists only on classic events, so this placeholder
                                    // is filled only for them.
                                    subject = subject.Replace("%LOCATION%", es.Location);

                                    body = body.Replace("%LOCATION%", BodyText(es.Location));
                                }
                                else if (evnt is CalendarSchedulerEventUnavailability)
                                {
                                    CalendarSchedulerEventUnavailability es = evnt as CalendarSchedulerEventUnavailability;

                                    // The operator name exists only on unavailability events, so
                                    // this placeholder is filled only for them.
                                    subject = subject.Replace("%OPERATOR%", es.UserFullName);

                                    body = body.Replace("%OPERATOR%", es.UserFullName);
                                }

                                // Queues the message rather than sending it; the configured HTML
                                // flag goes with it so the queue knows how to treat the body.
                                _emailQueueService.Insert(subject, body, RequestorConfig.loadedConfig.EmailNotificationsInHtml, userIdentity.Email, user.FullName);
                            }
                        }
                    }

                    // Saving after each reminder keeps completed reminders marked as sent even if
                    // a later one throws.
                    reminder.WasSent = true;
                    reminder.ReminderDateUtc = DateTime.UtcNow;
                    _unitOfWork.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                // Cleared in finally so that an exception does not block later runs.
                semaphor = false;

                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.CalendarSchedulerReminders, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }

        /// <summary>
        /// Encodes only when e-mails are sent as HTML. For example, "a&lt;b" becomes "a&amp;lt;b",
        /// while plain-text mail keeps "a&lt;b".
        /// </summary>
        private static string BodyText(string value)
        {
            return RequestorConfig.loadedConfig.EmailNotificationsInHtml ? WebUtility.HtmlEncode(value) : value;
        }

        /// <summary>
        /// Falls back to the configured default language when no user is given, then lets
        /// NotificationCore pick the template for that language.
        /// </summary>
        private static EmailNotificationLanguage NotificationForUser(EmailNotification notification, MembershipUserR user)
        {
            LanguageEnum language = user != null ? user.Language : RequestorConfig.loadedConfig.DefaultLanguage;
            return NotificationCore.GetLanguageResource(notification, language);
        }

    }
}
