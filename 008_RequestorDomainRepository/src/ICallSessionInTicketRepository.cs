/*
 * Generic CRUD for call sessions in tickets, plus a materialized List of call sessions with data
 * for one ticket id.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;


namespace Requestor.Domain.Repository
{
    public interface ICallSessionInTicketRepository : IGenericRepository<CallSessionInTicket>, IRepositoryBase
    {
        List<CallSessionByTicketWithData> CallSessionsForTicketWithData(int ticketId);
    }
}
