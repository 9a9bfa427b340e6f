/*
 * Generic email blacklist log CRUD plus a purge call taking an age in days.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailBlackListLogRepository : IGenericRepository<EmailBlackListLog>, IRepositoryBase
    {
        void DeleteLogsAfterDays(int days);
    }
}
