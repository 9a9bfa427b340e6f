/*
 * Purges automatic ticket assignment logs older than a given number of days, running the purge at
 * most once per day.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomaticTicketAssignmentLogRepository : GenericRepository<AutomaticTicketAssignmentLog>, IAutomaticTicketAssignmentLogRepository
    {
        /// <summary>
        /// Static, so every instance shares it; it is null until the first purge.
        /// </summary>
        private static DateTime? lastLogDeleted = null;
        public void DeleteLogsAfterDays(int days)
        {
            if(lastLogDeleted == null || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                var date = DateTime.UtcNow.AddDays(-days);
                // Batch delete in the database; with days = 30, rows created 30 or more days ago
                // are removed.
                dbSet.Where(wh => wh.CreatedUtc <= date).Delete();
                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
