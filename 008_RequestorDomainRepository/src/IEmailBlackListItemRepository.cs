/*
 * Typed repository for EmailBlackListItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailBlackListItemRepository : IGenericRepository<EmailBlackListItem>, IRepositoryBase
    {
    }
}
