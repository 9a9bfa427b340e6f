/*
 * Generic ticket counter CRUD, a new int counter per ticket type, and WasThereAnyTicket, a
 * parameterless bool check.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketCounterRepository : IGenericRepository<TicketCounter>, IRepositoryBase
    {
        int GetNewCounter(Model.Enumerations.TicketTypeEnum ticketType);

        bool WasThereAnyTicket();
    }
}
