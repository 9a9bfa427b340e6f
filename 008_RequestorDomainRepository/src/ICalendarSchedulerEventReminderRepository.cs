/*
 * Generic CRUD for scheduler event reminders plus GetEventsForReminder, a parameterless deferred
 * IQueryable of reminders.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerEventReminderRepository : IGenericRepository<CalendarSchedulerEventReminder>, IRepositoryBase
    {
        IQueryable<CalendarSchedulerEventReminder> GetEventsForReminder();
    }
}
