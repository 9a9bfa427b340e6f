/*
 * Repository for webhook queue items that purges finished entries older than a given number of
 * days, throttled to at most one purge per day per process.
 */
using System;
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class WebHookQueueItemRepository : GenericRepository<WebHookQueueItem>, IWebHookQueueItemRepository
    {
        /// <summary>
        /// Static, so all instances in the process share one purge timestamp; null means no purge
        /// has run yet.
        /// </summary>
        private static DateTime? lastLogDeleted = null;
        public void DeleteLogsAfterDays(int days)
        {
            if (lastLogDeleted == null || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                // With days = 7 the cutoff is a week before now; days = 0 makes the cutoff now.
                var olderDate = DateTime.UtcNow.AddDays(-days);
                // Only Sent or Error items are removed, in one bulk delete; items in any other
                // state stay regardless of age.
                dbSet.Where(wh => (wh.State == WebHookQueueItemStateEnum.Sent || wh.State == WebHookQueueItemStateEnum.Error)
                                  && wh.CreatedUtc <= olderDate).Delete();
                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
