/*
 * Entity Framework repository for TaskCategory entities that adds one visibility query over dbSet,
 * returned as an unexecuted IQueryable so callers can filter further.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TaskCategoryRepository : GenericRepository<TaskCategory>, ITaskCategoryRepository
    {
        /// <summary>
        /// A category is visible to its owner, or, when Share is true, to every operator if
        /// ShareType is AllOperators, or, for SelectedOperators, to a user who belongs to one of
        /// its operator groups or is listed directly in TaskCategoryUsers. A non-operator who
        /// doesn't own an AllOperators category never sees it.
        /// </summary>
        public IQueryable<TaskCategory> GetTaskCategories(string userProviderKey,bool isOperator)
        {
            return dbSet.Where(wh => wh.UserProviderKey == userProviderKey
            || (wh.Share
                // Shared with all operators
                && ((wh.ShareType == TaskCategoryShareTypeEnum.AllOperators && isOperator)
                // Shared with particular operator
                || (wh.ShareType == TaskCategoryShareTypeEnum.SelectedOperators
                    && (wh.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                    || wh.TaskCategoryUsers.Any(an => an.UserProviderKey == userProviderKey))))));
        }
    }
}
