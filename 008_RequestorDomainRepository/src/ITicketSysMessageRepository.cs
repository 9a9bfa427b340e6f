/*
 * Combines the generic repository over TicketSysMessage with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketSysMessageRepository : IGenericRepository<TicketSysMessage>, IRepositoryBase
    {
    }
}
