/*
 * Keeps the event log: it purges events older than a given number of days, at most once a day per
 * process, and builds a filtered, projected query for listing events. Filters are chained onto the
 * event set only when their argument is given. Ticket rights come from a ticket repository query
 * that is embedded into the projection, so the whole listing runs as one deferred database query.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class EventRepository : GenericRepository<Event>, IEventRepository
    {
        /// <summary>
        /// Static, so every instance in the process shares this throttle; it starts null on each
        /// process start, so the first purge after a restart always runs.
        /// </summary>
        static DateTime? lastLogDeleted;
        public void DeleteHistoryAfterDays(int days)
        {
            // Example: if the last purge ran at 10:00 UTC, calls before 10:00 UTC the next day do
            // nothing.
            if (lastLogDeleted.HasValue == false || lastLogDeleted.Value.AddDays(1) < DateTime.UtcNow)
            {
                DateTime date = DateTime.UtcNow.AddDays(-days);
                // The Z.EntityFramework.Plus Delete runs as a batch delete in the database without
                // loading entities or needing SaveChanges.
                dbSet.Where(wh => wh.DateAddUTC <= date).Delete();

                // The timestamp is recorded only after the delete returns, so a throwing delete
                // leaves the next call free to retry.
                lastLogDeleted = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Deferred query of the events in the time range (UTC, both ends included) narrowed by the
        /// lists and the IP when given, each with its ticket's customer and whether the ticket
        /// still exists and the user may open it.
        /// </summary>
        public IQueryable<EventListResult> FilterBy(string userProviderKey, bool isOperator, bool isSuperOperator,
            DateTime? timeFromUtc, DateTime? timeUntilUtc, List<string> userProviderKeys, List<int> customers,
            List<EventTypeEnum> types, string ip)
        {
            IQueryable<Event> query = dbSet;

            if (timeFromUtc.HasValue)
                query = query.Where(wh => wh.DateAddUTC >= timeFromUtc.Value);
            if (timeUntilUtc.HasValue)
                query = query.Where(wh => wh.DateAddUTC <= timeUntilUtc.Value);
            if (userProviderKeys != null && userProviderKeys.Any())
                query = query.Where(wh => userProviderKeys.Contains(wh.UserProviderKey));
            // An event matches when either its own customer or its ticket's customer is in the
            // list.
            if (customers != null && customers.Any())
                query = query.Where(wh => (wh.CustomerId.HasValue && customers.Contains(wh.CustomerId.Value)) || (wh.Ticket.CustomerId.HasValue && customers.Contains(wh.Ticket.CustomerId.Value)));
            if (types != null && types.Any())
                query = query.Where(wh => types.Contains(wh.Type));
            if (!string.IsNullOrEmpty(ip))
                query = query.Where(wh => wh.Ip.Contains(ip));

            // Stays an IQueryable, so the rights check becomes a subquery of the projection rather
            // than a separate load.
            IQueryable<Ticket> ticketsWithRights = new TicketRepository(new TicketMessageRepository()).QueryWithRights(userProviderKey, isOperator, isSuperOperator);

            return query.Select(sl => new EventListResult
            {
                eventDb = sl,
                customer = sl.Ticket.Customer,
                ticketExist = sl.TicketId.HasValue && context.Tickets.Any(t => t.Id == sl.TicketId),
                ticketAccess = sl.TicketId.HasValue && ticketsWithRights.Any(t => t.Id == sl.TicketId)
            });
        }
    }
}
