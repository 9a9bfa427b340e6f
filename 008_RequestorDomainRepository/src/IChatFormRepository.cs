/*
 * Typed repository for ChatForm entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatFormRepository : IGenericRepository<ChatForm>, IRepositoryBase
    {
    }
}
