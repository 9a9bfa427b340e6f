/*
 * Ticket message access: a deferred IQueryable of messages by user key and operator and
 * super-operator flags, and a private-message visibility check for the same user context against
 * one Ticket.
 */
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketMessageRepository : IGenericRepository<TicketMessage>, IRepositoryBase
    {
        IQueryable<TicketMessage> QueryTicketMessages(string userProviderKey, bool isOperator,
            bool isSuperOperator);

        bool CanUserSeePrivateMessages(string userProviderKey, bool isOperator, bool isSuperOperator,
            Ticket ticket);
    }
}
