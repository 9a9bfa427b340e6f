/*
 * Typed repository for ChatProfileText entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileTextRepository : IGenericRepository<ChatProfileText>, IRepositoryBase
    {
    }
}
