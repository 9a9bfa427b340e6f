/*
 * Typed repository for InventoryFieldItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryFieldItemRepository : IGenericRepository<InventoryFieldItem>, IRepositoryBase
    {
    }
}
