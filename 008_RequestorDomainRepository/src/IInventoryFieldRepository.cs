/*
 * Typed repository for InventoryField entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryFieldRepository : IGenericRepository<InventoryField>, IRepositoryBase
    {
    }
}
