/*
 * Works out when each ticket scheduler fires next and, on each timer pass, creates the tickets
 * that are due. Run loads schedulers whose NextRun has passed and inserts a ticket for each one
 * that has a submitter and a service. For each scheduler it then writes a log entry, stamps
 * LastRunDate, recomputes NextRun through NextDate and saves. NextDate builds a UTC start from the
 * start date, the run-at time and the time zone, then hands off by type to daily, weekly or
 * monthly routines. Those routines step forward in local time until they pass the last run, then
 * convert back to UTC.
 */
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Requestor.Application.Core.Schedulers
{
    /// <summary>
    /// Helper for ticket schedulers
    /// </summary>
    public static class TicketSchedulerHelper
    {
        /// <summary>
        /// Resolved once when the class is first used and shared by every later call.
        /// </summary>
        private static ITicketSchedulerService _ticketSchedulerService = IoCWorker.Resolve<ITicketSchedulerService>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        /// <summary>
        /// True while Run is working; a Run call that finds it set returns at once.
        /// </summary>
        private static bool isRunning = false;



        /// <summary>
        /// Returns the next UTC run, or null for a finished schedule. It is null when EndType is On
        /// and EndDate has passed, or for a Once schedule whose start has passed. Any end type
        /// other than Never or On also gives null, unless the type is Once.
        /// </summary>
        public static DateTime? NextDate(TicketScheduler scheduler)
        {
            // Takes midnight of StartDate plus RunAt's hour and minute, read in the scheduler's
            // zone. For example, RunAt 09:30 gives 09:30 local on the start date.
            DateTime startDate = TimeZoneInfo.ConvertTimeToUtc(CompleteDateAndTime(scheduler.StartDate.Date, scheduler.RunAt), scheduler.TimeZone); //use the run at property and not only the start date
            // EndDate.Value is read whenever EndType is On, so EndDate must be set in that case.
            if ((scheduler.EndType == TicketSchedulerEndTypeEnum.Never || scheduler.Type == TicketSchedulerTypeEnum.Once) || //one time cases or never
                (scheduler.EndType == TicketSchedulerEndTypeEnum.On && scheduler.EndDate.Value >= DateTime.UtcNow))
                switch (scheduler.Type)
                {
                    case TicketSchedulerTypeEnum.Once:
                        // A past Once start falls through to the final null.
                        if (startDate > DateTime.UtcNow)
                            return startDate;
                        break;
                    case TicketSchedulerTypeEnum.Daily:
                        return NextDailyRun(scheduler, startDate, scheduler.TimeZone);
                    case TicketSchedulerTypeEnum.Weekly:
                        return CountWeekly(scheduler, startDate, scheduler.TimeZone);
                    case TicketSchedulerTypeEnum.Monthly:
                        return CountMonthly(scheduler, startDate, scheduler.TimeZone);
                }
            return null;
        }

        /// <summary>
        /// Seconds are dropped, so RunAt 14:45:30 yields 14:45.
        /// </summary>
        private static DateTime CompleteDateAndTime(DateTime date, DateTime hour)
        {
            date = date.AddHours(hour.Hour);
            date = date.AddMinutes(hour.Minute);
            return date;
        }

        /// <summary>
        /// Count days in the MainFrame
        /// </summary>
        /// <returns>next days in the mainframe</returns>
        private static DateTime CountMonthly(TicketScheduler scheduler, DateTime nextRun, TimeZoneInfo timeZone)
        {
            // If the scheduler never ran, now stands in for the last run, so the result is always
            // strictly in the future.
            DateTime lastRunDate = TimeZoneInfo.ConvertTimeFromUtc(scheduler.LastRunDate != null ? scheduler.LastRunDate.Value : DateTime.UtcNow, timeZone);
            nextRun = TimeZoneInfo.ConvertTimeFromUtc(nextRun, timeZone);


            // Walks one day at a time until the month is listed, the day is listed and the day is
            // after the last run. Value 32 means the month's last day, so in a 30-day month it
            // matches day 30.
            if (scheduler.MonthType == TicketSchedulerMonthTypeEnum.Days)
            {
                while (!scheduler.Months.Any(an => an == nextRun.Month) ||
                       !scheduler.DaysInMonth.Any(an => an == 32 ? nextRun.Day == DateTime.DaysInMonth(nextRun.Year, nextRun.Month) : an == nextRun.Day) ||
                       !(nextRun > lastRunDate))
                {
                    nextRun = nextRun.AddDays(1);
                }

            }
            else
            {
                // Nth mode: value n from 1 to 4 matches days 7(n-1)+1 to 7n, so 2 matches days
                // 8–14. Value 5 matches any day in the month's last seven. Weekdays are numbered
                // 1=Monday to 7=Sunday, with Sunday remapped from 0.
                while (!scheduler.Months.Any(an => an == nextRun.Month) ||
                       !scheduler.NthDaysOfWeekInMonth.Any(an => an == 5 ? IsLastDayOfWeekInMonth(nextRun) : nextRun.Day > (7 * (an - 1)) && nextRun.Day <= (7 * an)) ||
                       !scheduler.DaysOfWeek.Any(an => an == (nextRun.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nextRun.DayOfWeek)) ||
                       !(nextRun > lastRunDate))
                {
                    nextRun = nextRun.AddDays(1);
                }
            }
            // Only whole days are added, so the run-at time of day is kept.
            return TimeZoneInfo.ConvertTimeToUtc(nextRun, timeZone);
        }

        /// <summary>
        /// True when the same weekday does not occur again this month. In a 31-day month, day 25
        /// gives true and day 24 gives false.
        /// </summary>
        private static bool IsLastDayOfWeekInMonth(DateTime date)
        {
            return (date.AddDays(7).Month != date.Month);
        }

        /// <summary>
        /// Gives the week-of-month as the difference between the year-week numbers of date and the
        /// month's first day, plus one.
        /// </summary>
        private static int GetWeekOfMonth(DateTime date)
        {
            DateTime beginningOfMonth = new DateTime(date.Year, date.Month, 1);
            return WeekNumber(date) - WeekNumber(beginningOfMonth) + 1;
        }

        /// <summary>
        /// Uses the current culture's calendar, counting weeks with the first-four-day rule and a
        /// Monday start.
        /// </summary>
        private static int WeekNumber(DateTime dt)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            int weekNumber = ci.Calendar.GetWeekOfYear(
                dt,
                CalendarWeekRule.FirstFourDayWeek,
                DayOfWeek.Monday);
            return weekNumber;
        }

        /// <summary>
        /// Count weeks in the mainframe
        /// </summary>
        /// <returns>Next Date</returns>
        private static DateTime CountWeekly(TicketScheduler scheduler, DateTime nextRun, TimeZoneInfo timeZone)
        {
            // The fixed start is the anchor for counting elapsed weeks while nextRun moves
            // forward.
            DateTime startDate = TimeZoneInfo.ConvertTimeFromUtc(nextRun, timeZone); ;
            nextRun = TimeZoneInfo.ConvertTimeFromUtc(nextRun, timeZone);
            DateTime lastRunDate = TimeZoneInfo.ConvertTimeFromUtc(scheduler.LastRunDate != null ? scheduler.LastRunDate.Value : DateTime.UtcNow, timeZone);

            // Moves to the first allowed weekday on or after the start.
            while (!scheduler.DaysOfWeek.Any(an => an == (nextRun.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nextRun.DayOfWeek))) //days to next run
                nextRun = nextRun.AddDays(1);

            // Truncated whole weeks since the start. With RepeatEvery 2, a day 10 days out is week
            // 1 and is rejected; a day 15 days out is week 2 and is accepted.
            int week = (int)(nextRun - startDate).TotalDays / 7; //get the weeks from startdate to nextrundate 
            // Keeps moving to the next allowed weekday until its week is a multiple of RepeatEvery
            // and it lies after the last run.
            while (week % scheduler.RepeatEvery != 0 || nextRun <= lastRunDate)
            {
                nextRun = nextRun.AddDays(1);

                while (!scheduler.DaysOfWeek.Any(an => an == (nextRun.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nextRun.DayOfWeek)))
                    nextRun = nextRun.AddDays(1);

                week = (int)(nextRun - startDate).TotalDays / 7;
            }
            return TimeZoneInfo.ConvertTimeToUtc(nextRun, timeZone);
        }

        /// <summary>
        /// Moves back by the gap between dt's weekday and the culture's first day of week, and
        /// drops the time of day.
        /// </summary>
        private static DateTime StartOfWeek(DateTime dt)
        {
            DayOfWeek firstDay = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            return dt.AddDays(-1 * (dt.DayOfWeek - firstDay)).Date;
        }

        /// <summary>
        /// Count days in the mainframe
        /// </summary>
        /// <returns>next days in the mainframe</returns>
        private static DateTime NextDailyRun(TicketScheduler scheduler, DateTime startDateUtc, TimeZoneInfo timeZone)
        {
            // Steps are always counted from the original start, so missed runs don't shift the
            // cadence.
            DateTime startDate = TimeZoneInfo.ConvertTimeFromUtc(startDateUtc, timeZone);
            DateTime lastRunDate = TimeZoneInfo.ConvertTimeFromUtc(scheduler.LastRunDate != null ? scheduler.LastRunDate.Value : DateTime.UtcNow, timeZone);
            // Example: start day 1 at 08:00, RepeatEvery 3, last run day 7 at 09:00. The steps go
            // to day 4 and day 7 (still not after 09:00), then day 10.
            while (startDate <= lastRunDate)
                startDate = startDate.AddDays(scheduler.RepeatEvery.Value);
            return TimeZoneInfo.ConvertTimeToUtc(startDate, timeZone);
        }

        public static void Run()
        {
            if (isRunning)
                return;
            // Cleared in finally, so a failed pass does not block later passes.
            isRunning = true;
            try
            {
                var start = DateTime.UtcNow;

                // A scheduler with a null NextRun is never selected, because the lifted comparison
                // is false.
                List<TicketScheduler> schedules = _ticketSchedulerService.AllSchedulers().Where(scheduler => scheduler.NextRun <= DateTime.UtcNow).ToList();
                int createdNum = 0;
                // Holds the outcome for the summary; each error overwrites the earlier value.
                string logMessage = "OK";
                foreach (TicketScheduler scheduler in schedules)
                {
                    try
                    {
                        MembershipUserR submitter = MembershipR.GetUserByUserProviderKey(scheduler.SubmitterKey, false, null);
                        int ticketID;
                        string ticketRef;
                        // Without a submitter or service no ticket is made, but the run is still
                        // logged and NextRun still advances.
                        if (submitter != null && scheduler.ServiceId != null)
                        {
                            MembershipUserR solver = scheduler.SolverKey != null ? MembershipR.GetUserByUserProviderKey(scheduler.SolverKey, false, null) : null;
                            // Term is a number of seconds added to now to form a deadline. Each
                            // scheduler priority is copied into a new TicketPriority.
                            _ticketService.InsertTicket(
                                   scheduler.TicketType,
                                   null,
                                   scheduler.ServiceId,
                                   null,
                             scheduler.Subject,
                             submitter.UserProviderKey,
                             null,
                                   solver?.UserProviderKey,
                             scheduler.Message,
                                   true,
                             TicketSourceEnum.AutoTicket,
                                   null,
                             null,
                             null,
                                   null,
                             null,
                                   null,
                                   null,
                             null,
                                   scheduler.Term != null ? (DateTime?)DateTime.UtcNow.Add(TimeSpan.FromSeconds(scheduler.Term.Value)) : (DateTime?)null,
                                   scheduler.CustomerId,
                                   false,
                             null,
                                   null,
                                   scheduler.TicketSchedulerPriorities.Select(sl => new TicketPriority()
                                   {
                                       PriorityId = sl.PriorityId,
                                       PriorityImpactId = sl.PriorityImpactId,
                                       PriorityUrgencyId = sl.PriorityUrgencyId,
                                       PriorityValueId = sl.PriorityValueId
                                   }).ToList(),
                             null,
                                   null,
                                   null,
                                   ActionInterfaceSourceEnum.Automatic,
                                   null,
                                   out ticketRef,
                                   out ticketID
                             );
                        }
                        else
                        {
                            // A zero id is stored in the log as a null TicketId.
                            ticketID = 0;
                            ticketRef = "";
                            logMessage = "Error";
                        }
                        _ticketSchedulerService.InsertSchedulerLog(new TicketSchedulerLog() { DateAddUtc = DateTime.UtcNow, TicketSchedulerId = scheduler.Id, TicketId = ticketID == 0 ? (int?)null : ticketID, TicketRef = ticketRef });
                        scheduler.LastRunDate = DateTime.UtcNow;
                        // Must come after LastRunDate is set, since every calculator only accepts
                        // times after the last run.
                        scheduler.NextRun = NextDate(scheduler);
                        _ticketSchedulerService.UpdateFromTimer(scheduler);
                        // Counted even when no ticket was created.
                        createdNum++;
                        // Saved per scheduler inside its own try.
                        _unitOfWork.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // An exception skips the remaining steps for that scheduler, and the loop
                        // moves to the next one.
                        logMessage = ex.Message;
                        Logs.AddErrorLog("Ticket didn't create.", ex);
                    }
                }
                // Records the pass start, elapsed time, count and final message.
                _ticketSchedulerService.UpdateTimerScheduler(SchedulerLogTypeEnum.TicketSchedulerLog, logMessage, DateTime.UtcNow - start, createdNum, start);
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
            finally
            {
                isRunning = false;
            }
        }
    }
}
