/*
 * Generic inventory category CRUD plus photo storage as a raw byte array per id.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInventoryCategoryRepository : IGenericRepository<InventoryCategory>, IRepositoryBase
    {
        void UpdatePhoto(int id, byte[] photo);

        byte[] GetPhoto(int id);
    }
}
