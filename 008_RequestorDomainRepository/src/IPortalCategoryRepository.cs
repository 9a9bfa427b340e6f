/*
 * Typed repository for PortalCategory entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalCategoryRepository : IGenericRepository<PortalCategory>, IRepositoryBase
    {
    }
}
