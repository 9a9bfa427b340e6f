/*
 * Generic service mailbox event CRUD plus a purge by age in days.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceMailboxEventRepository : IGenericRepository<ServiceMailboxEvent>, IRepositoryBase
    {
        void DeleteHistoryAfterDays(int days);
    }
}
