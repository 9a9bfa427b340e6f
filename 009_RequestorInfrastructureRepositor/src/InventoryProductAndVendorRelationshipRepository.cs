/*
 * Gives the links between inventory products and vendors plain generic repository access, with no
 * extra queries.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class InventoryProductAndVendorRelationshipRepository : GenericRepository<InventoryProductAndVendorRelationship>, IInventoryProductAndVendorRelationshipRepository
    {
    }
}
