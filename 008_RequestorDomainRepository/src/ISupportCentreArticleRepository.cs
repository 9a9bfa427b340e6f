/*
 * Typed repository for SupportCentreArticle entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISupportCentreArticleRepository : IGenericRepository<SupportCentreArticle>, IRepositoryBase
    {
    }
}
