/*
 * Typed repository for KbArticleTag entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IKbArticleTagRepository : IGenericRepository<KbArticleTag>, IRepositoryBase
    {
    }
}
