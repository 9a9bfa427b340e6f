/*
 * Repository for TicketUserMessage that lists a ticket's messages and asks a stored procedure
 * whether an email unique id was recently seen for a mailbox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketUserMessageRepository
        : GenericRepository<TicketUserMessage>, ITicketUserMessageRepository
    {
        public List<TicketUserMessage> GetTicketUserMessages(int ticketId)
        {
            // Messages come back oldest first by CreatedUTC; a ticket with no messages gives an
            // empty list.
            return dbSet.Where(m => m.TicketId == ticketId).OrderBy(m => m.CreatedUTC).ToList();
        }


        public bool DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages(int mailboxId, string uniqueId)
        {
            // The cutoff is 24 hours before now in UTC and is passed to the procedure as @Past.
            var past = DateTime.UtcNow.AddDays(-1);

            // FirstOrDefault takes the first bool the procedure returns, and gives false when it
            // returns no rows.
            var is_cached = context.Database.SqlQuery<bool>(@"EXEC DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages @ServiceMailboxId, @DeliveredEmailUniqueId, @Past",
                new SqlParameter("ServiceMailboxId", mailboxId),
                new SqlParameter("DeliveredEmailUniqueId", SqlDbType.NVarChar, 256) { Value = uniqueId },
                new SqlParameter("Past", past)
            )
            .AsEnumerable()
            .FirstOrDefault();

            return is_cached;
        }
    }
}
