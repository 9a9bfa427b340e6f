/*
 * Loads a calendar together with its week days, their working intervals and its holidays in a
 * single query.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CalendarRepository : GenericRepository<Calendar>, ICalendarRepository
    {
        public Calendar LoadCompleteCalendar(int calendarId)
        {
            // The Include paths eager-load the nested intervals and the holidays. FirstOrDefault
            // returns null when no calendar has the given id.
            return context.Calendars
                          .Include(x => x.CalendarWeekDays.Select(y => y.CalendarWorkingIntervals))
                          .Include(x => x.CalendarHolidays)
                          .Where(x => x.Id == calendarId)
                          .FirstOrDefault();
        }
    }
}
