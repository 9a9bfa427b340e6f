/*
 * Typed repository for CalendarSchedulerCreatedForUser entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerCreatedForUserRepository : IGenericRepository<CalendarSchedulerCreatedForUser>, IRepositoryBase
    {
    }
}
