/*
 * TicketInvitation repository with no members of its own; all behaviour comes from
 * GenericRepository<TicketInvitation>.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketInvitationRepository : GenericRepository<TicketInvitation>, ITicketInvitationRepository
    {
    }
}
