/*
 * Repository for TicketSla rows, with a query for the latest history entry of each ticket and SLA
 * pair and two bulk deletes of active rows.
 */
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketSlaRepository
        : GenericRepository<TicketSla>, ITicketSlaRepository
    {
        public IQueryable<TicketSla> QueryMaxHistoryIndex()
        {
            // A row is kept when no row with the same TicketId and SlaId has a higher
            // HistoryIndex; with indexes 1, 2 and 3 only 3 remains, and equal highest indexes keep
            // both.
            return dbSet.Where(x =>
                !dbSet.Any(y => y.TicketId == x.TicketId && y.SlaId == x.SlaId && y.HistoryIndex > x.HistoryIndex)
                );
        }
        public void BulkDeleteActive(int slaId)
        { 
            // Z.EntityFramework.Plus Delete runs as one set-based DELETE in the database, without
            // loading the rows or calling SaveChanges.
            dbSet.Where(x => x.SlaId == slaId && x.Active).Delete();
        }
        public void BulkDeleteActive()
        {
            dbSet.Where(x => x.Active).Delete();
        }


    }
}
