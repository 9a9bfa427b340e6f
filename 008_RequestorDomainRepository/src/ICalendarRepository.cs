/*
 * Generic calendar CRUD plus LoadCompleteCalendar, which returns one Calendar for an id.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarRepository:IGenericRepository<Calendar>,IRepositoryBase
    {
        Calendar LoadCompleteCalendar(int calendarId);
    }
}
