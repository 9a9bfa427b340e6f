/*
 * Serves CalendarSchedulerCreatedForUser entities through its repository interface, adding nothing
 * to GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CalendarSchedulerCreatedForUserRepository : GenericRepository<CalendarSchedulerCreatedForUser>, ICalendarSchedulerCreatedForUserRepository
    {
    }
}
