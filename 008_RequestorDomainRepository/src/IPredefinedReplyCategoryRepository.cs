/*
 * Typed repository for PredefinedReplyCategory entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPredefinedReplyCategoryRepository : IGenericRepository<PredefinedReplyCategory>, IRepositoryBase
    {
    }
}
