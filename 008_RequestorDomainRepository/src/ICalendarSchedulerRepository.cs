/*
 * Generic calendar scheduler CRUD plus a deferred IQueryable of schedulers for a user provider key
 * and an operator flag.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICalendarSchedulerRepository : IGenericRepository<CalendarScheduler>, IRepositoryBase
    {
        IQueryable<CalendarScheduler> GetCalendarSchedulers(string userProviderKey, bool isOperator);
    }
}
