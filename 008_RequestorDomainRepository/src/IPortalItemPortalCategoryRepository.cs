/*
 * Typed repository for PortalItemPortalCategory entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalItemPortalCategoryRepository : IGenericRepository<PortalItemPortalCategory>, IRepositoryBase
    {
    }
}
