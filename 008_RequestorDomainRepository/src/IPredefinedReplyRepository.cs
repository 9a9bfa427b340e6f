/*
 * Typed repository for PredefinedReply entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPredefinedReplyRepository : IGenericRepository<PredefinedReply>, IRepositoryBase
    {
    }
}
