/*
 * Typed repository for InventoryCategoryRelationInventoryField entities; its body adds no members
 * of its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryCategoryRelationInventoryFieldRepository : IGenericRepository<InventoryCategoryRelationInventoryField>, IRepositoryBase
    {
    }
}
