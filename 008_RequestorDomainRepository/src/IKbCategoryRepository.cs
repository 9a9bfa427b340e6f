/*
 * Generic KB category CRUD plus a List of categories, named as a forest, taking role flags and a
 * user key.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IKbCategoryRepository : IGenericRepository<KbCategory>, IRepositoryBase
    {
        List<KbCategory> GetCategoriesForest(bool isAdministrator, bool isOperator, string userProviderKey);
    }
}
