/*
 * Decides which ticket messages a user may see. Super operators see every message, and non-private
 * messages are visible to everyone. Private messages are visible to operators only when the
 * ticket's service permits it. WhereTicketMessagesUserCanSee expresses this as an expression tree,
 * which QueryTicketMessages passes to Entity Framework to filter in the database.
 * CanUserSeePrivateMessages applies the same operator rules in memory to one loaded ticket.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketMessageRepository : GenericRepository<TicketMessage>, ITicketMessageRepository
    {
        /// <summary>
        /// The result is an unexecuted query, so callers can add further filters, sorting or paging
        /// before it runs.
        /// </summary>
        public IQueryable<TicketMessage> QueryTicketMessages(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return context.TicketMessages.Where(WhereTicketMessagesUserCanSee(userProviderKey, isOperator, isSuperOperator));
        }

        public Expression<Func<TicketMessage, bool>> WhereTicketMessagesUserCanSee(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return x => isSuperOperator ||
                    false == x.Private ||
                    isOperator && (
                    x.Ticket.TicketType == Requestor.Domain.Model.Enumerations.TicketTypeEnum.EndUserTicket && x.Ticket.Service == null ||
                    x.Ticket.Service.PrivateMessagesForFolderOperatorsOnly == false ||
                //Operator is directly assigned or is member of an Operator Group that is assigned to the processed ticket's service as the SupportLine 1 operator for this ticketType
                (x.Ticket.Service.Managers.Where(y => y.TicketType == x.Ticket.TicketType).Any(y => y.UserProviderKey == userProviderKey) ||
                x.Ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 1 && !y.LimitedAccess) ||
                x.Ticket.Service.Operators.Any(y => y.TicketType == x.Ticket.TicketType && y.UserProviderKey == userProviderKey && y.SupportLine == 1 && !y.ReadOnly) ||
                x.Ticket.Service.ServiceOperatorGroups.Where(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 1 && !y.ReadOnly).SelectMany(y => y.OperatorGroup.Users).Any(y => y.UserProviderKey == userProviderKey) ||
                x.Ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 1 && y.ReadOnlyAccessMode == Domain.Model.Enumerations.TicketReadOnlyAccessModeEnum.AllOperators) ||
                x.Ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 1 && y.ReadOnlyAccessMode == Domain.Model.Enumerations.TicketReadOnlyAccessModeEnum.Listed)
                && (x.Ticket.Service.Operators.Any(so => so.TicketType == x.Ticket.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 1 && so.ReadOnly) ||
                x.Ticket.Service.ServiceOperatorGroups.Where(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 1 && y.ReadOnly).SelectMany(y => y.OperatorGroup.Users).Any(y => y.UserProviderKey == userProviderKey))
                )
                ||
                //Operator is directly assigned or is member of an Operator Group that is assigned to the processed ticket's service as the SupportLine 2 operator for this ticketType but only if the ticket is escalated to the 2nd line
                (x.Ticket.FunctionEscalatedTo2ndLineSupport && 
                (
                x.Ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 2 && !y.LimitedAccess) ||
                x.Ticket.Service.Operators.Any(so => so.TicketType == x.Ticket.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 2) ||
                x.Ticket.Service.ServiceOperatorGroups.Where(y => y.TicketType == x.Ticket.TicketType && y.SupportLine == 2 ).SelectMany(y => y.OperatorGroup.Users).Any(y => y.UserProviderKey == userProviderKey)
                )));
        }

        /// <summary>
        /// Evaluates the checks on the ticket's Service collections in memory, so those collections
        /// must be available on the passed ticket.
        /// </summary>
        public bool CanUserSeePrivateMessages(string userProviderKey, bool isOperator, bool isSuperOperator, Ticket ticket)
        {
            // A plain user never sees private messages, whatever the ticket.
            if (!isSuperOperator && !isOperator)
                return false;

            // Super operators, and operators on an end-user ticket that has no service, fall
            // through to the final return true; in every other case the operator's ticket must
            // have a non-null Service.
            if (!isSuperOperator && isOperator && !(ticket.TicketType == Requestor.Domain.Model.Enumerations.TicketTypeEnum.EndUserTicket && ticket.Service is null))
            {
                if (ticket.Service.PrivateMessagesForFolderOperatorsOnly)
                {
                    //Operator is directly assigned or is member of an Operator Group that is assigned to the processed ticket's service as the SupportLine 1 operator for this ticketType
                    if (!ticket.Service.Managers.Where(y => y.TicketType == ticket.TicketType).Any(y => y.UserProviderKey == userProviderKey) &&
                    !ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == ticket.TicketType && y.SupportLine == 1 && !y.LimitedAccess) &&
                    !ticket.Service.Operators.Any(y => y.TicketType == ticket.TicketType && y.UserProviderKey == userProviderKey && y.SupportLine == 1 && !y.ReadOnly) &&
                 !ticket.Service.ServiceOperatorGroups.Where(y => y.TicketType == ticket.TicketType && y.SupportLine == 1 && !y.ReadOnly).SelectMany(y => y.OperatorGroup.Users).Any(y => y.UserProviderKey == userProviderKey) &&
                 !ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == ticket.TicketType && y.SupportLine == 1 && y.ReadOnlyAccessMode == Domain.Model.Enumerations.TicketReadOnlyAccessModeEnum.AllOperators) &&
                !(ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == ticket.TicketType && y.SupportLine == 1 && y.ReadOnlyAccessMode == Domain.Model.Enumerations.TicketReadOnlyAccessModeEnum.Listed) &&
                 (ticket.Service.Operators.Any(so => so.TicketType == ticket.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 1 && so.ReadOnly) ||
                 ticket.Service.ServiceOperatorGroups.Where(y => y.TicketType == ticket.TicketType && y.SupportLine == 1 && y.ReadOnly).SelectMany(y => y.OperatorGroup.Users).Any(y => y.UserProviderKey == userProviderKey))) &&
                   //This operator is allowed to see private ticket messages because he's the 2nd line operator of an escalated ticket
                   !(ticket.FunctionEscalatedTo2ndLineSupport &&
                   (ticket.Service.TicketTypeSupportLineParams.Any(y => y.TicketType == ticket.TicketType && y.SupportLine == 2 && !y.LimitedAccess) ||
                   ticket.Service.Operators.Any(so => so.TicketType == ticket.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 2) ||
                   ticket.Service.ServiceOperatorGroups.Where(y => y.TicketType == ticket.TicketType && y.SupportLine == 2).SelectMany(y => y.OperatorGroup.Users).Any(y => y.UserProviderKey == userProviderKey)))
                   )
                        return false;
                    else
                        return true;

                }
                else return true;
            }
            else return true;
        }
    }
}
