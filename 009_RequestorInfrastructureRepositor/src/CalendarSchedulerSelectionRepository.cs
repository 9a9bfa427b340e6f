/*
 * Calendar scheduler selection repository that declares no members beyond the generic base.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CalendarSchedulerSelectionRepository : GenericRepository<CalendarSchedulerSelection>, ICalendarSchedulerSelectionRepository
    {

    }
}
