/*
 * Typed repository for ChatMessage entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatMessageRepository : IGenericRepository<ChatMessage>, IRepositoryBase
    {
    }
}
