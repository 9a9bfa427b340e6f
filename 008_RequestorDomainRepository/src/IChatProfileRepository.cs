/*
 * Typed repository for ChatProfile entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileRepository : IGenericRepository<ChatProfile>, IRepositoryBase
    {
    }
}
