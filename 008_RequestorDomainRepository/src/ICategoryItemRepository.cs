/*
 * Generic category item CRUD plus dependency removal that takes the item entity itself.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICategoryItemRepository : IGenericRepository<CategoryItem>, IRepositoryBase
    {
        void DeleteDependences(CategoryItem categoryItem);
    }
}
