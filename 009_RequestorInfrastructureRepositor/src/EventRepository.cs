using EntityFramework.BulkInsert.Extensions;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Data.SqlClient;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class EventRepository : GenericRepository<Event>, IEventRepository
    {
        /// <summary>
        /// Static, so the once-a-day throttle is shared by all instances in the process and resets
        /// on restart.
        /// </summary>
        static DateTime? lastLogDeleted;
        public void DeleteHistoryAfterDays(int days)
        {
            // Runs at most once per 24 hours; later calls within that window do nothing.
            if (lastLogDeleted.HasValue == false || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                DateTime date = DateTime.UtcNow.AddDays(-days);
                // Deletes in the database directly; with days = 30, events dated 30 or more days
                // ago are removed.
                dbSet.Where(wh => wh.DateAddUTC <= date).Delete();

                lastLogDeleted = DateTime.UtcNow;
            }
        }
    }
}
