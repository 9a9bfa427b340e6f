/*
 * Adds no queries of its own to the generic repository for inventory field items.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class InventoryFieldItemRepository : GenericRepository<InventoryFieldItem>, IInventoryFieldItemRepository
    {
    }
}
