/*
 * Typed repository for CalendarSchedulerEvent entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerEventRepository : IGenericRepository<CalendarSchedulerEvent>, IRepositoryBase
    {
    }
}
