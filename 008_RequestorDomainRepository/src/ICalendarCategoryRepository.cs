/*
 * Typed repository for CalendarCategory entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarCategoryRepository : IGenericRepository<CalendarCategory>, IRepositoryBase
    {
    }
}
