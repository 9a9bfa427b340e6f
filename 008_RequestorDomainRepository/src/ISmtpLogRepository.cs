/*
 * Generic SMTP log CRUD plus a purge by age in days.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISmtpLogRepository : IGenericRepository<SmtpLog>, IRepositoryBase
    {
        void DeleteLogsAfterDays(int days);
    }
}
