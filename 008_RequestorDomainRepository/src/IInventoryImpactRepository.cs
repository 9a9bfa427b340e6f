/*
 * Typed repository for InventoryImpact entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryImpactRepository : IGenericRepository<InventoryImpact>, IRepositoryBase
    {
    }
}
