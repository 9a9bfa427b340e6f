/*
 * Typed repository for ChatMessengerSession entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatMessengerSessionRepository : IGenericRepository<ChatMessengerSession>, IRepositoryBase
    {
    }
}
