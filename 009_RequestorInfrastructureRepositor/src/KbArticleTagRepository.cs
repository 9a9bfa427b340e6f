/*
 * Repository for KbArticleTag entities, with only GenericRepository's inherited operations.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;
    
    public class KbArticleTagRepository : GenericRepository<KbArticleTag>, IKbArticleTagRepository
    {
    }
}
