/*
 * Typed repository for InventoryProductAndVendorRelationship entities; its body adds no members of
 * its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryProductAndVendorRelationshipRepository : IGenericRepository<InventoryProductAndVendorRelationship>, IRepositoryBase
    {
    }
}
