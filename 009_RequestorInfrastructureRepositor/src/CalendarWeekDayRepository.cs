/*
 * Calendar week day repository; all its behavior comes from the generic base.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CalendarWeekDayRepository : GenericRepository<CalendarWeekDay>, ICalendarWeekDayRepository
    {
    }
}
