/*
 * Queries operator groups through their link tables: those a user belongs to and those assigned to
 * a service, each sorted by Name.
 */
using System.Collections.Generic;
using System.Linq;

using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Enumerations;
using System.Linq.Expressions;
using LinqKit;

namespace Requestor.Infrastructure.Repository.EF
{
    public class OperatorGroupRepository : GenericRepository<OperatorGroup>, IOperatorGroupRepository
    {
        /// <summary>
        /// Returns a deferred query, so it runs only when the caller enumerates it, and it can be
        /// composed further.
        /// </summary>
        public IQueryable<OperatorGroup> GetOperatorGroupsForUser(string userProviderKey)
        {
            return context.OperatorGroups.Where(og => context.OperatorGroupUsers.Where(u => u.UserProviderKey == userProviderKey).Select(u => u.OperatorGroupId).Contains(og.Id)).OrderBy(og => og.Name);
        }

        public List<OperatorGroup> GetOperatorGroupsForService(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly)
        {
            // A group qualifies only if one ServiceOperatorGroups row matches all four values
            // exactly.
            return context.OperatorGroups.Where(og => context.ServiceOperatorGroups.Where(sog => sog.ServiceId == serviceId && sog.TicketType == ticketType && sog.SupportLine == supportLine && sog.ReadOnly == readOnly).Select(sog => sog.OperatorGroupId).Contains(og.Id))
                .OrderBy(og => og.Name).ToList();
        }
    }
}
