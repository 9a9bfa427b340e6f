/*
 * Generic CRUD for automatic assignment logs plus a purge call taking an age in days.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomaticTicketAssignmentLogRepository : IGenericRepository<AutomaticTicketAssignmentLog>, IRepositoryBase
    {
        void DeleteLogsAfterDays(int days);
    }
}
