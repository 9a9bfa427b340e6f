/*
 * Typed repository for CalendarHoliday entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarHolidayRepository : IGenericRepository<CalendarHoliday>, IRepositoryBase
    {
    }
}
