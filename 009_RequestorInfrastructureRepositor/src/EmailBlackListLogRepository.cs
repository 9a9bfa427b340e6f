/*
 * Purges email blacklist log rows older than a given number of days. It uses a static timestamp
 * shared by every instance in the process, so the purge runs at most about once a day.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class EmailBlackListLogRepository : GenericRepository<EmailBlackListLog>, IEmailBlackListLogRepository
    {
        /// <summary>
        /// minden nap csak egyszer kérdez le és töröl...
        /// </summary>
        private static DateTime? lastLogDeleted;
        public void DeleteLogsAfterDays(int days)
        {
            // The first call in a process always purges. After that, a call is skipped until more
            // than one day has passed, so a purge at 10:00 UTC lets the next one run only after
            // 10:00 the following day.
            if (!lastLogDeleted.HasValue || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                var date = DateTime.UtcNow.AddDays(-days);
                dbSet.Where(wh => wh.CreatedUtc <= date).Delete();
                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
