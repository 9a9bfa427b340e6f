/*
 * Typed repository for CalendarWeekDay entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarWeekDayRepository : IGenericRepository<CalendarWeekDay>, IRepositoryBase
    {
    }
}
