/*
 * Purges automation event logs older than a given number of days. A shared timestamp makes later
 * calls within a day skip the delete.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomationEventLogRepository : GenericRepository<AutomationEventLog>, IAutomationEventLogRepository
    {
        /// <summary>
        /// Static, so every instance in the process shares it. It stays null until the first purge,
        /// so the first call always deletes.
        /// </summary>
        private static DateTime? lastLogDeleted;

        public void DeleteLogsAfterDays(int days)
        {
            if (!lastLogDeleted.HasValue || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                DateTime dateFrom = DateTime.UtcNow.AddDays(-days);
                // The Z.EntityFramework.Plus batch Delete runs at once in the database, without
                // loading rows or SaveChanges. With days = 30, logs created at or before now minus
                // 30 days go.
                dbSet.Where(wh => wh.CreatedUtc <= dateFrom).Delete();

                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
