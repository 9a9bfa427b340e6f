/*
 * Typed repository for CalendarSchedulerEventClassic entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerEventClassicRepository : IGenericRepository<CalendarSchedulerEventClassic>, IRepositoryBase
    {
    }
}
