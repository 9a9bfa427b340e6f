/*
 * Generic product field CRUD plus dependency removal that takes the field entity.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IProductFieldRepository : IGenericRepository<ProductField>, IRepositoryBase
    {
        void DeleteDependencies(ProductField pf);
    }
}
