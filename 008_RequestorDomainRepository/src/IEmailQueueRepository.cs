/*
 * Typed repository whose entity type is EmailQueueItem; it adds no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailQueueRepository : IGenericRepository<EmailQueueItem>, IRepositoryBase
    {
    }
}
