/*
 * Entity Framework repository for TicketSysMessage, with nothing beyond the generic repository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketSysMessageRepository
        : GenericRepository<TicketSysMessage>, ITicketSysMessageRepository
    {
    }
}
