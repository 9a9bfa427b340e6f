/*
 * Deletes a product field's ProductFieldData and ProductFieldItem rows with Z.EntityFramework.Plus
 * batch deletes that run in the database as soon as they are called.
 */
using System.Linq;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;
using System.Data.Entity;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ProductFieldRepository : GenericRepository<ProductField>, IProductFieldRepository
    {
        /// <summary>
        /// Each Delete bypasses the change tracker, so tracked copies of these rows are not marked
        /// as removed.
        /// </summary>
        public void DeleteDependencies(ProductField pf)
        {
            context.ProductFieldData.Where(w => w.ProductFieldId == pf.Id).Delete();
            context.ProductFieldItems.Where(w => w.ProductFieldId == pf.Id).Delete();
        }
    }
}
