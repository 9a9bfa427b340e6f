/*
 * Typed repository for CalendarSchedulerSelection entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerSelectionRepository : IGenericRepository<CalendarSchedulerSelection>, IRepositoryBase
    {
    }
}
