/*
 * Deletes a product item's ProductFieldData rows through a Z.EntityFramework.Plus batch delete
 * that runs immediately, outside SaveChanges.
 */
using System.Linq;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;
using System.Data.Entity;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ProductItemRepository : GenericRepository<ProductItem>, IProductItemRepository
    {
        public void DeleteDependencies(ProductItem productItem)
        {
            // Rows are matched only on ProductItemId; if none match, nothing is deleted.
            context.ProductFieldData.Where(w => w.ProductItemId == productItem.Id).Delete();
        }
    }
}
