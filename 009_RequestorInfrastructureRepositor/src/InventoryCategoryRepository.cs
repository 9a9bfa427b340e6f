/*
 * Reads and replaces the image bytes of an inventory category, which is loaded by id through the
 * generic Get.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class InventoryCategoryRepository : GenericRepository<InventoryCategory>, IInventoryCategoryRepository
    {
        public void UpdatePhoto(int id, byte[] photo)
        {
            Get(id).Image = photo;
        }
        public byte[] GetPhoto(int id)
        {
            // Returns null both when Get finds nothing and when the category has no image.
            return Get(id)?.Image;
        }
    }
}
