/*
 * Generic category CRUD plus dependency removal that takes the category entity itself.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICategoryRepository : IGenericRepository<Category>, IRepositoryBase
    {
        void DeleteDependences(Category category);
    }
}
