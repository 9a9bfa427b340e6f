using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketPriorityRepository : GenericRepository<TicketPriority>, ITicketPriorityRepository
    {
        /// <summary>
        /// Returns the priority values linked to one priority through TicketPriorities; left
        /// unexecuted so callers can compose further.
        /// </summary>
        public IQueryable<PriorityValue> TicketSimplePriorityValues(int priorityId)
        {
            return from tp in context.TicketPriorities
                   from pv in context.PriorityValues
                   where pv.Id == tp.PriorityValueId && tp.PriorityId == priorityId
                   select pv;
        }

        /// <summary>
        /// Returns the priority values the matrix of one priority gives the tickets through their
        /// urgency and impact; left unexecuted so callers can compose further.
        /// </summary>
        public IQueryable<PriorityValue> TicketMatrixPriorityValues(int priorityId)
        {
            return from tp in context.TicketPriorities
                   from pmr in context.PriorityMatrixRecords
                   from pv in context.PriorityValues
                   where tp.PriorityId == priorityId && pmr.PriorityId == priorityId
                         && pmr.PriorityUrgencyId == tp.PriorityUrgencyId && pmr.PriorityImpactId == tp.PriorityImpactId
                         && pv.Id == pmr.PriorityValueId
                   select pv;
        }
    }
}
