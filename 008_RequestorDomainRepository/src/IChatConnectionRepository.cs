/*
 * Typed repository for ChatConnection entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatConnectionRepository : IGenericRepository<ChatConnection>, IRepositoryBase
    {
    }
}
