/*
 * Typed repository for InventoryVendor entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryVendorRepository : IGenericRepository<InventoryVendor>, IRepositoryBase
    {
    }
}
