/*
 * Keeps one TicketRead row per ticket and user provider key, marking that the user has read the
 * ticket. SetTicketAsRead inserts that row only when it is missing, checking and inserting inside
 * an instance lock and a serializable transaction, and returns whether it inserted.
 * DeleteTicketReads clears a ticket's rows for every user except one.
 */
using System;
using System.Linq;
using System.Transactions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketReadRepository
        : GenericRepository<TicketRead>, ITicketReadRepository
    {
        public TicketMessageRepository _ticketMessageReadRepository;
        private object lockThis = new object();

        public TicketReadRepository(TicketMessageRepository ticketMessageReadRepository)
        {
            _ticketMessageReadRepository = ticketMessageReadRepository;
        }

        public bool SetTicketAsRead(int ticketId, string userProviderKey)
        {

            // The lock is per instance, so it only serialises calls made through this same
            // repository object; callers elsewhere rely on the serializable transaction.
            lock (lockThis)
            {
                bool inserted = false;

                // This static flag is set back to false in the finally block, so it is reset even
                // when the query, insert or save throws.
                CustomApplicationDbConfiguration.SuspendExecutionStrategy = true;

                try
                {
                    using (var transaction = new TransactionScope(
                        TransactionScopeOption.Required,
                        new TransactionOptions { IsolationLevel = IsolationLevel.Serializable }))
                    {
                        if (!context.TicketReads.Any(x => x.TicketId == ticketId && x.UserProviderKey == userProviderKey))
                        {
                            var rt = new TicketRead()
                            {
                                TicketId = ticketId,
                                UserProviderKey = userProviderKey,
                                ReadTimeUtc = System.DateTime.UtcNow
                            };

                            Insert(rt);

                            context.SaveChanges();

                            inserted = true;
                        }

                        // Complete is reached on both paths, so the transaction commits even when
                        // the row already existed and false is returned.
                        transaction.Complete();
                    }
                }
                finally
                {
                    CustomApplicationDbConfiguration.SuspendExecutionStrategy = false;
                }

                return inserted;
            }
        }

        public void DeleteTicketReads(int ticketId, string exceptUserProviderKey)
        {            
            context.TicketReads.RemoveRange(context.TicketReads.Where(x => x.TicketId == ticketId && x.UserProviderKey != exceptUserProviderKey));

            context.SaveChanges();
        }
             
    }
}
