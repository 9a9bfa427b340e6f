/*
 * Generic operator group CRUD, a deferred query of one user's groups, and a List of groups for one
 * service, ticket type, support line and read-only flag.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IOperatorGroupRepository : IGenericRepository<OperatorGroup>, IRepositoryBase
    {
        IQueryable<OperatorGroup> GetOperatorGroupsForUser(string userProviderKey);

        List<OperatorGroup> GetOperatorGroupsForService(int serviceId,
            Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, int supportLine, bool readOnly);
    }
}
