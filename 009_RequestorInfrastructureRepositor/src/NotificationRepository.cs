/*
 * Manages Notification rows: it purges old ones in capped batches, fetches a user's newest unshown
 * popups while flagging them shown, and stamps read dates with set-based updates that run directly
 * in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class NotificationRepository : GenericRepository<Notification>, INotificationRepository
    {
        /// <summary>
        /// Static, so it is shared by all instances, and it is set only when a purge deletes fewer
        /// than MAX_ROWS_TO_DELETE rows. With 25000 old rows, successive calls delete 10000, 10000,
        /// then 5000, and only then does the one-day pause begin.
        /// </summary>
        private static DateTime? lastHistoryDeleted = null;
        private const int MAX_ROWS_TO_DELETE = 10000;
        public void DeleteHistoryAfterDays(int days)
        {
            if (lastHistoryDeleted == null || lastHistoryDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                var utcNow = DateTime.UtcNow;
                var datestart = utcNow.AddDays(-days);
                var toDelete = dbSet.Where(wh => wh.CreatedUTC < datestart).Take(MAX_ROWS_TO_DELETE);
                var numberOfAffectedRows = toDelete.Delete();
                if (numberOfAffectedRows < MAX_ROWS_TO_DELETE) { lastHistoryDeleted = DateTime.UtcNow; }
            }
        }

        public List<Notification> GetNotificationsPopupDataAndMarkedAsShowed(string toUserProviderKey)
        {
            var past = DateTime.UtcNow.AddDays(-1);
            List<Notification> result = dbSet.Where(x => x.ToUserProviderKey == toUserProviderKey && x.CreatedUTC >= past && !x.Showed).OrderByDescending(x => x.CreatedUTC).Take(3).ToList();

            if (result.Count > 0)
            {
                // Flags every unshown notification of the user, not just the up to three returned
                // or those from the last day.
                context.Database.ExecuteSqlCommand("UPDATE Notifications SET Showed = 'true' WHERE toUserProviderKey = {0} AND Showed = 'false'", toUserProviderKey);
                context.SaveChanges();
            }

            return result;
        }

        public void UpdateReadDate(string userProviderKey, DateTime dateUtc)
        {
            dbSet.Where(wh => wh.ToUserProviderKey == userProviderKey && wh.ReadDateUtc == null).Update(u => new Notification() { ReadDateUtc = dateUtc });
        }
    }
}
