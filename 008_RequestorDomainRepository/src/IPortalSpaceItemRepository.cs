/*
 * Typed repository for PortalSpaceItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalSpaceItemRepository : IGenericRepository<PortalSpaceItem>, IRepositoryBase
    {
    }
}
