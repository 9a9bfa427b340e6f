/*
 * Typed repository for CalendarSchedulerEventUnavailability entities; its body adds no members of
 * its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerEventUnavailabilityRepository : IGenericRepository<CalendarSchedulerEventUnavailability>, IRepositoryBase
    {
    }
}
