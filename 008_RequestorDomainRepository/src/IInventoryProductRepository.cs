/*
 * Typed repository for InventoryProduct entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryProductRepository : IGenericRepository<InventoryProduct>, IRepositoryBase
    {
    }
}
