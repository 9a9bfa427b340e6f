/*
 * Typed repository for ChatProfileAnswer entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileAnswerRepository : IGenericRepository<ChatProfileAnswer>, IRepositoryBase
    {
    }
}
