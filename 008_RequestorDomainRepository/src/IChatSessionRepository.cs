/*
 * Typed repository for ChatSession entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatSessionRepository : IGenericRepository<ChatSession>, IRepositoryBase
    {
    }
}
