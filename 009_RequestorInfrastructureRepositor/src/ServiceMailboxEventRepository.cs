/*
 * Purges old service mailbox events at most once a day, deleting in one database statement up to
 * DELETE_MAX_AT_ONCE rows created on or before the cutoff.
 */
using System;
using System.Linq;

using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ServiceMailboxEventRepository : GenericRepository<ServiceMailboxEvent>, IServiceMailboxEventRepository
    {
        private static DateTime? lastLogDeleted = null;
        private const int DELETE_MAX_AT_ONCE = 1000;
        public void DeleteHistoryAfterDays(int days)
        {
            if (lastLogDeleted == null || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                var utcNow = DateTime.UtcNow;
                var datestart = utcNow.AddDays(-days);
                dbSet.Where(wh => wh.CreatedUTC <= datestart).Take(DELETE_MAX_AT_ONCE).Delete();
                // Set after every run, even a full batch, so at most 1000 rows go per day. It is
                // shared by all instances.
                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
