/*
 * Combines the generic repository over TicketReminder with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketReminderRepository : IGenericRepository<TicketReminder>, IRepositoryBase
    {
    }
}
