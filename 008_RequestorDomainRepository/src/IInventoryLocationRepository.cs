/*
 * Typed repository for InventoryLocation entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryLocationRepository : IGenericRepository<InventoryLocation>, IRepositoryBase
    {
    }
}
