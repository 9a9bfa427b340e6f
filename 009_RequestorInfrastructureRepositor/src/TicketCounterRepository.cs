using System;
using System.Data.Entity;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    ///     Provides a new ticket counter value.
    ///     TicketCounters table is used as un-clashed ticket numbers provider.
    /// </summary>
    public class TicketCounterRepository : GenericRepository<TicketCounter>, ITicketCounterRepository
    {
        private static readonly object lockObject = new object();

        /// <summary>
        ///     Atomically increments a ticket counter value and returns a new value.
        ///     Does not commit used Context.
        /// </summary>
        /// <param name="ticketType"></param>
        /// <returns>New ticket counter value.</returns>
        public int GetNewCounter(TicketTypeEnum ticketType)
        {
            // The lock serialises callers within this process only, so the check-then-insert below
            // cannot race here; other processes are not covered by it.
            lock (lockObject)
            {
                var ticketCounter = Get(ticketType);
                // The first request for a ticket type creates its row starting at zero, so the
                // first number handed out is 1.
                if (ticketCounter == null) // insert row if not exists
                {
                    ticketCounter = new TicketCounter {TicketType = ticketType, TicketTypeString = ticketType.ToString(), Counter = 0};
                    Insert(ticketCounter);
                    // Saved immediately so the raw UPDATE below finds the row; this commits
                    // whatever else is pending in the context.
                    context.SaveChanges();
                }

                // Increment and read run in one batch on the database, e.g. a stored counter of 41
                // yields 42.
                var sqlCommand = "UPDATE TicketCounters SET Counter = Counter + 1 WHERE TicketType = @p0; SELECT Counter FROM TicketCounters WHERE TicketType = @p0";
                return context.Database.SqlQuery<int>(sqlCommand, (int)ticketType).Single();
            }
        }

        /// <summary>
        /// True once any ticket type has a counter row, not based on the tickets table itself.
        /// </summary>
        public bool WasThereAnyTicket()
        {
            return dbSet.Count() > 0;
        }
    }
}
