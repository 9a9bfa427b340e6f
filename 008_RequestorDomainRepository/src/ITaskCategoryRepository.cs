/*
 * Generic task category CRUD plus a deferred query of categories by user key and operator flag.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskCategoryRepository : IGenericRepository<TaskCategory>, IRepositoryBase
    {
        IQueryable<TaskCategory> GetTaskCategories(string userProviderKey, bool isOperator);
    }
}
