/*
 * Loads the top-level knowledge base categories a user may see, with each root's direct Children
 * eagerly loaded, filtered and sorted by Name in one query.
 */
using System.Collections.Generic;
using System.Linq;

using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Enumerations;
using System.Data.Entity;
using System.Linq.Expressions;
using LinqKit;

namespace Requestor.Infrastructure.Repository.EF
{
    public class KbCategoryRepository : GenericRepository<KbCategory>, IKbCategoryRepository
    {
        /// <summary>
        /// Only roots (ParentId null) are filtered: administrators see all, Everyone and Public are
        /// open, OperatorsOnly needs isOperator, and CustomRights needs userProviderKey among the
        /// users of a linked operator group, internal group or customer, or in KbCategoryUsers. The
        /// loaded Children are not filtered.
        /// </summary>
        public List<KbCategory> GetCategoriesForest(bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return context.KbCategories.Include(x => x.Children).Where(c => c.ParentId == null)
                .Where(wh => isAdministrator || wh.Visibility == KnowledgeBaseVisibilityTypeEnum.Everyone || wh.Visibility == KnowledgeBaseVisibilityTypeEnum.Public
                    || (wh.Visibility == KnowledgeBaseVisibilityTypeEnum.OperatorsOnly && isOperator)
                    || (wh.Visibility == KnowledgeBaseVisibilityTypeEnum.CustomRights
                        && (wh.OperatorGroups.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)
                            || wh.InternalGroups.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)
                            || wh.Customers.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)
                            || wh.KbCategoryUsers.Any(us => us.UserProviderKey == userProviderKey)
                    ))).OrderBy(x => x.Name).ToList();
        }
    }
}
