/*
 * Declares priorities with their values, urgencies, impacts and matrix records, which can be
 * removed one piece at a time, plus lookups of the priorities that apply to a ticket.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IPriorityService
    {
        List<Priority> GetAll();

        void SortPriorities(List<int> sortedIds);
        void Insert(Priority priority);
        void Update(Priority priority);
        Priority Get(int id);
        void Delete(int id);
        void RemovePriorityValue(PriorityValue pv);
        void RemovePriorityUrgency(PriorityUrgency pu);
        void RemovePriorityImpact(PriorityImpact pi);
        void RemovePriorityMatrixRecords(Priority p);

        /// <summary>
        /// Takes ticket attributes as separate arguments, so a caller needs no Ticket instance;
        /// GetPrioritiesForTicket takes the ticket itself.
        /// </summary>
        IEnumerable<Priority> GetPriorities(TicketTypeEnum ticketType, TicketSourceEnum ticketSource, int? ticketServiceId,
            string submitterKey, int? customerId);

        IEnumerable<Priority> GetPrioritiesForTicket(Ticket ticket);
        void RefreshPrioritiesForTicket(Ticket ticket);

        /// <summary>
        /// These reads return IQueryables for callers to filter further.
        /// </summary>
        IQueryable<Priority> GetAllAsQuery();
        IQueryable<PriorityValue> GetAllValuesAsQuery();
        IQueryable<TicketPriority> GetAllTicketsPrioritiesAsQuery();
        IQueryable<PriorityValue> TicketMatrixPriorityValues(int priorityId);
        IQueryable<PriorityValue> TicketSimplePriorityValues(int priorityId);
    }
}
