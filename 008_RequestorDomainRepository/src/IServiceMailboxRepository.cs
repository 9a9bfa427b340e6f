/*
 * Typed repository for ServiceMailbox entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceMailboxRepository : IGenericRepository<ServiceMailbox>, IRepositoryBase
    {
    }
}
