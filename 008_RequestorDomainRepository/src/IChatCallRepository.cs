/*
 * Typed repository for ChatCall entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatCallRepository : IGenericRepository<ChatCall>, IRepositoryBase
    {
    }
}
