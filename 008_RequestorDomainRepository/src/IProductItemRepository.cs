/*
 * Generic product item CRUD plus dependency removal that takes the item entity.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IProductItemRepository : IGenericRepository<ProductItem>, IRepositoryBase
    {
        void DeleteDependencies(ProductItem productItem);
    }
}
