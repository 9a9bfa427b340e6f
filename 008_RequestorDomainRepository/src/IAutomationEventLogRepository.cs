/*
 * Generic CRUD for automation event logs plus a purge call taking an age in days.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomationEventLogRepository : IGenericRepository<AutomationEventLog>, IRepositoryBase
    {
        void DeleteLogsAfterDays(int days);
    }
}
