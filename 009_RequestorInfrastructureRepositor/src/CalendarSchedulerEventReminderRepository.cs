/*
 * Builds the query for reminders that are due: unsent reminders whose event starts within the
 * reminder's lead time in minutes.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Data.Entity;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CalendarSchedulerEventReminderRepository : GenericRepository<CalendarSchedulerEventReminder>, ICalendarSchedulerEventReminderRepository
    {
        public IQueryable<CalendarSchedulerEventReminder> GetEventsForReminder()
        {
            var nowUtc = DateTime.UtcNow;

            // DbFunctions.AddMinutes is evaluated in SQL per row. With Minutes = 15 at 10:00 UTC,
            // events starting by 10:15, including ones already started, match. The query is
            // returned unexecuted.
            return dbSet.Where(wh => wh.CalendarSchedulerEvent != null
                                        && wh.WasSent == false
                                        && wh.CalendarSchedulerEvent.DateFromUTC <= DbFunctions.AddMinutes(nowUtc, (int)wh.Minutes));
        }
    }
}
