/*
 * Typed repository for KbArticleAttachment entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IKbArticleAttachmentRepository : IGenericRepository<KbArticleAttachment>, IRepositoryBase
    {
    }
}
