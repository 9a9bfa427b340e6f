/*
 * Removes email rule log rows older than a given number of days. A static timestamp, shared across
 * instances in the process, limits this to about one purge per day.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class EmailRuleLogRepository : GenericRepository<EmailRuleLog>, IEmailRuleLogRepository
    {
        /// <summary>
        /// minden nap csak egyszer kérdez le és töröl...
        /// </summary>
        private static DateTime? lastLogDeleted;
        public void DeleteLogsAfterDays(int days)
        {
            if (!lastLogDeleted.HasValue || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                var date = DateTime.UtcNow.AddDays(-days);
                // The Z.EntityFramework.Plus Delete runs as a batch delete in the database, so no
                // rows are loaded and no SaveChanges call is needed.
                dbSet.Where(wh => wh.CreatedUtc <= date).Delete();
                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
