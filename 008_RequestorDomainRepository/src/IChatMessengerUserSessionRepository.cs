/*
 * Typed repository for ChatMessengerUserSession entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatMessengerUserSessionRepository : IGenericRepository<ChatMessengerUserSession>, IRepositoryBase
    {
    }
}
