/*
 * Generic ticket priority CRUD plus two deferred PriorityValue queries for one priority id, one
 * matrix and one simple variant.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketPriorityRepository : IGenericRepository<TicketPriority>, IRepositoryBase
    {
        IQueryable<PriorityValue> TicketMatrixPriorityValues(int priorityId);

        IQueryable<PriorityValue> TicketSimplePriorityValues(int priorityId);
    }
}
