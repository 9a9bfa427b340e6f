/*
 * Creates, removes and gates ticket invitations, which let a user bring other users into a ticket.
 * InviteUsers looks up the inviter and the ticket once. It screens each invited key against the
 * inviter and the ticket's submitter, solver and second-line specialist, and creates any
 * invitation not already recorded. It then folds the per-user messages into one result.
 * RemoveInvitation deletes an invitation for its initiator, an administrator or a ticket manager,
 * and CanInvite decides whether a user may invite at all.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;

namespace Requestor.Application.Core.Tickets
{
    public class TicketInvitations
    {
        /// <summary>
        /// Resolved once when the type initializes and then shared by every call of these static
        /// methods.
        /// </summary>
        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        public static OperationMessage InviteUsers(IEnumerable<string> invitedUsersProviderKeys, int ticketId, string userProviderKey,
            TicketInvitationTypeEnum invitationType, bool noNotifications = false, string message = null)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
            var ticket = _ticketService.GetTicket(ticketId);
            var ret = new List<OperationMessage>();
            foreach (var invitedUsersProviderKey in invitedUsersProviderKeys)
            {
                var invitedUser = MembershipR.GetUserByUserProviderKey(invitedUsersProviderKey, false);
                // If the inviter is not found, the null-conditional gives null, so this self-check
                // and the stored initiator fields both use null.
                if(user?.UserProviderKey == invitedUsersProviderKey)
                    ret.Add(new OperationMessage(LocalizationRes.YouCannotInviteYourself, MessageType.Error));
                else if(invitedUsersProviderKey == ticket.SubmitterKey)
                    ret.Add(new OperationMessage(LocalizationRes.YouCannotInviteSubmitter, MessageType.Error));
                else if(invitedUsersProviderKey == ticket.SolverKey)
                    ret.Add(new OperationMessage(LocalizationRes.YouCannotInviteSolver, MessageType.Error));
                else if (invitedUsersProviderKey == ticket.Escalated2ndLineSupportKey)
                    ret.Add(new OperationMessage(LocalizationRes.YouCannotInviteSpecialist, MessageType.Error));
                else if (!_ticketService.TicketInvitationExists(user?.UserProviderKey, invitedUsersProviderKey, ticketId))
                {

                    var invitation = new TicketInvitation
                    {
                        TicketId = ticketId,
                        InitiatorUserProviderKey = user?.UserProviderKey,
                        InitiatorFullName = user?.FullName,
                        InvitedUserProviderKey = invitedUser.UserProviderKey,
                        InvitedFullName = invitedUser.FullName,
                        Type = invitationType,
                        Message = string.IsNullOrEmpty(message) ? null : message.Truncate(120, false)
                    };
                    _ticketService.TicketInvitationCreate(invitation);
                    if (!noNotifications)
                    {
                        // The notification reuses the trimmed message, and the save that follows
                        // persists the queued notifications.
                        NotificationCore.AddNotifications(NotificationResourceEnum.TicketInvitationCreated, ticket, user?.UserProviderKey, invitedUser, message: invitation.Message);
                        _unitOfWork.SaveChanges();
                    }
                    ret.Add(new OperationMessage(string.Format(LocalizationRes.InvitationCreatedSuccess, invitedUser.FullName), MessageType.Success));
                }
                else
                {
                    ret.Add(new OperationMessage(string.Format(LocalizationRes.InvitationAlreadyExists, invitedUser.FullName), MessageType.Warning));
                }
            }
            // A single result is returned as is, keeping its own type and wording.
            if(ret.Count == 1)
                return ret.First();
            
            // All successes give Success and all errors give Error, while any mix gives
            // Information. For example, two successes and one warning give Information. With no
            // invited keys the list is empty, 0 equals 0, and the result is Success with an empty
            // message.
            var type = ret.Count(x => x.Type == MessageType.Success) == ret.Count() ? MessageType.Success : ret.Count(x => x.Type == MessageType.Error) == ret.Count() ? MessageType.Error : MessageType.Information;
            // Distinct collapses repeated texts, such as the same error raised for several keys.
            return new OperationMessage(string.Join(" ", ret.Select(x => x.Message).Distinct()), type);
        }

        public static OperationMessage RemoveInvitation(int ticketInvitationId, string whoRemovesUserProviderKey)
        {
            var invitation = _ticketService.TicketInvitationGet(ticketInvitationId);
            if (invitation != null)
            {
                var whoRemovesUser = MembershipR.GetUserByUserProviderKey(whoRemovesUserProviderKey, false);
                // Removal is allowed for the invitation's initiator, for any administrator, or for
                // a manager of the invitation's ticket.
                if (whoRemovesUser.UserProviderKey == invitation.InitiatorUserProviderKey || whoRemovesUser.IsAdministrator || invitation.Ticket.IsManager(whoRemovesUser.UserProviderKey))
                {
                    _ticketService.TicketInvitationRemove(ticketInvitationId);
                    return new OperationMessage(LocalizationRes.InvitationDeleteSuccess, MessageType.Success);
                }
                return new OperationMessage(LocalizationRes.InvitationIsNotYours, MessageType.Error);
            }
            return new OperationMessage(LocalizationRes.InvitationDoesNotExist, MessageType.Error);
        }

        public static bool CanInvite(MembershipUserR user)
        {
            // Operators, or every user when the configuration flag is on, may invite without the
            // group checks below.
            if (user.IsOperator || RequestorConfig.loadedConfig.TicketInvitationEndUserAndSmartUserCanSeeFullUserList)
                return true;

            var customerService = IoCWorker.Resolve<ICustomerService>();
            var internalGroupService = IoCWorker.Resolve<IInternalGroupService>();


            var customer = customerService.GetCustomerForUser(user.UserProviderKey);
            var invitedUsers = internalGroupService.GetInternalGroupsForUser(user.UserProviderKey);

            

            // The user must share a customer with at least one other user, or belong to internal
            // groups whose member lists add up to more than one. Members are counted across groups
            // with repeats, so two groups that each list only this user give a count of 2 and
            // pass.
            if ((customer != null && customer.Users.Count() > 1) || invitedUsers.SelectMany(x => x.Users).Count() > 1)
                return true;

            return false;
        }
    }
}
