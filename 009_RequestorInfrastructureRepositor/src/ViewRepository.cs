/*
 * Repository for View entities that adds a cleanup of stale drafts, throttled to run at most once
 * a day per process.
 */
using System;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ViewRepository : GenericRepository<View>, IViewRepository
    {
        /// <summary>
        /// Static, so one timestamp is shared by every instance in the process; null until the
        /// first cleanup runs.
        /// </summary>
        private static DateTime? lastDraftDeleted = null;
        public void DeleteDrafts()
        {
            // A run at 10:00 makes calls before 10:00 the next day skip the cleanup.
            if (lastDraftDeleted == null || lastDraftDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                var OlderDate = DateTime.UtcNow.AddDays(-1);
                // Removes drafts last modified more than a day ago in one bulk delete; nothing is
                // loaded first.
                dbSet.Where(wh => wh.ModifiedDateUtc < OlderDate && wh.Draft).Delete();
                lastDraftDeleted = DateTime.UtcNow;
            }
        }
    }
}
