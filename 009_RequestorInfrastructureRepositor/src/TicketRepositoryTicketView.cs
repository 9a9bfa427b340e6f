using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        /// <summary>
        /// The ticket view's data for one user: the ticket (null when it does not exist or the user
        /// may not see it), whether the user sees it only read-only, the messages the user may see,
        /// its merges and the user's own reminder. The access lists are filled in by the caller.
        /// </summary>
        public TicketViewResult GetTicketForTicketView(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator,
            bool isSuperOperator)
        {
            var result = new TicketViewResult();

            result.ticket = GetTicket(ticketType, ticketTypeIdREF, userProviderKey, isOperator, isSuperOperator);
            if (result.ticket == null)
            {
                return result;
            }

            int ticketId = result.ticket.Id;

            // Seen with the read-only access modes but not without them.
            result.readOnlyAccess = !dbSet.Where(x => x.Id == ticketId).Any(WhereRights(userProviderKey, isOperator, isSuperOperator, includeReadOnlyAccess: false));

            result.ticketMessages = context.TicketMessages
                .Where(x => x.TicketId == ticketId)
                .Where(_ticketMessageRepository.WhereTicketMessagesUserCanSee(userProviderKey, isOperator, isSuperOperator))
                .ToList()
                .Select(x => new TicketViewResultMessage { ticketMessage = x })
                .ToList();

            result.ticketMergesFrom = context.TicketMerges.Where(x => x.TicketIdPrimary == ticketId).ToList();
            result.ticketMergesTo = context.TicketMerges.Where(x => x.TicketIdMerged == ticketId).ToList();

            result.LoggedUserReminder = context.TicketReminders.FirstOrDefault(x => x.TicketId == ticketId && x.UserProviderKey == userProviderKey);

            return result;
        }
    }
}
