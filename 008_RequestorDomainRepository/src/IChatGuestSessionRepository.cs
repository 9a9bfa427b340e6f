/*
 * Typed repository for ChatGuestSession entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatGuestSessionRepository : IGenericRepository<ChatGuestSession>, IRepositoryBase
    {
    }
}
