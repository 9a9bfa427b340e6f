/*
 * Purges SMTP log rows at most once a day per process, deleting up to a capped number per run.
 */
using System;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class SmtpLogRepository : GenericRepository<SmtpLog>, ISmtpLogRepository
    {
        /// <summary>
        /// Static, so the daily throttle is shared by every instance.
        /// </summary>
        private static DateTime? lastLogDeleted;
        private const int DELETE_MAX_AT_ONCE = 1000;

        public void DeleteLogsAfterDays(int days)
        {
            if (!lastLogDeleted.HasValue || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                {
                    var date = DateTime.UtcNow.AddDays(-days);
                    // For example, days = 30 removes rows created 30 or more days ago, using a
                    // database-side batch delete.
                    dbSet.Where(wh => wh.CreatedUtc <= date).Take(DELETE_MAX_AT_ONCE).Delete();
                }
                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
