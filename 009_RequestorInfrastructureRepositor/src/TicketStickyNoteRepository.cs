/*
 * Repository for TicketStickyNote that looks notes up by owner and returns the newest note a user
 * may see on a ticket.
 */
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketStickyNoteRepository
        : GenericRepository<TicketStickyNote>, ITicketStickyNoteRepository
    {
        /// <summary>
        /// Hides the base Get; returns null when the note does not exist or belongs to another user
        /// provider key.
        /// </summary>
        public new TicketStickyNote Get(int id, string userProviderKey)
        {
            return dbSet
                .FirstOrDefault(fr => fr.Id == id && fr.UserProviderKey == userProviderKey);
        }

        public TicketStickyNote GetLastTicketStickyNote(int ticketId, string userProviderKey, bool isOperator)
        {
            // A private note is matched only for its own author, a non-private one only when
            // isOperator is true; of those, the newest by CreatedUtc wins, or null if none.
            return dbSet
                .Where(wh => wh.TicketId == ticketId &&
                (
                    (wh.IsPrivate && wh.UserProviderKey == userProviderKey) || (!wh.IsPrivate && isOperator)
                ))
                .OrderByDescending(or => or.CreatedUtc)
                .FirstOrDefault();
        }
    }
}
