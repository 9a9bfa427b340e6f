/*
 * Generic email rule log CRUD plus a purge call taking an age in days.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailRuleLogRepository : IGenericRepository<EmailRuleLog>, IRepositoryBase
    {
        void DeleteLogsAfterDays(int days);
    }
}
