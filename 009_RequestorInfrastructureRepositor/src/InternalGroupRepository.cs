/*
 * Lists the internal groups a user belongs to, sorted by name, as a composable query.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class InternalGroupRepository : GenericRepository<InternalGroup>, IInternalGroupRepository
    {
        public IQueryable<InternalGroup> GetInternalGroupsForUser(string userProviderKey)
        {
            // Membership is checked by a subquery on the link rows, so each group appears once
            // even when a user has duplicate link rows, and a user with no link rows gets an empty
            // result.
            return context.InternalGroups
                .Where(ig => context.InternalGroupUsers.Where(u => u.UserProviderKey == userProviderKey).Select(u => u.InternalGroupId).Contains(ig.Id))
                .OrderBy(ig => ig.Name);
        }
    }
}
