/*
 * Combines the generic repository over TicketInvitation with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketInvitationRepository : IGenericRepository<TicketInvitation>, IRepositoryBase
    {
    }
}
