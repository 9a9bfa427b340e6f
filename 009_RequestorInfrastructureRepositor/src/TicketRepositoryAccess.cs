/*
 * Works out, for one ticket, which user provider keys may see or act on it, by querying the Entity
 * Framework context for invitations, service managers, fellow customer or internal-group members,
 * and operator and specialist queues. GetTicketAccess fills a TicketAccessResult step by step.
 * Submitter and solver come straight from the ticket, and the other lists come from queries that
 * only run when ToList is called. Who lands in a queue depends on the ticket's type, state and
 * service, and on that service's per-ticket-type parameters. Second-line specialists are only
 * resolved for escalated tickets that have a service but no assigned second-line key.
 */
using Microsoft.AspNet.Identity.EntityFramework;
using Requestor.Application.Security;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Security.Principal;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        #region Public Methods
        /// <summary>
        /// Any list whose condition does not hold is left at its TicketAccessResult default, so
        /// callers should not assume every list was assigned. For example, a ticket with no
        /// ServiceId never gets managers or specialists set here, though it can still get the
        /// first-line operator queue.
        /// </summary>
        public TicketAccessResult GetTicketAccess(Ticket ticket)
        {
            TicketAccessResult result = new TicketAccessResult();

            // A null ticket skips every query and yields the freshly constructed, unfilled result.
            if (ticket != null)
            {
                // Submitter and solver are copied as they are. SolverKey can be null, and the
                // AllowAccessToOtherOperators check below only grants operator access when it is
                // not null.
                result.submitterKey = ticket.SubmitterKey;
                result.solverKey = ticket.SolverKey;

                // Invitations are matched by ticket Id with no Distinct, so a user invited in two
                // rows appears twice.
                result.invitationKeys = context.TicketInvitations
                    .Where(x => x.TicketId == ticket.Id)
                    .Select(x => x.InvitedUserProviderKey)
                    .ToList();

                // Managers are tied to both the service and the ticket type, so a manager of the
                // same service for another ticket type is not included.
                if (ticket.ServiceId != null)
                {
                    // Get managers for Service
                    result.managersUserProviderKeys = context.ServiceManagers
                        .Where(x => x.ServiceId == ticket.ServiceId
                            && x.TicketType == ticket.TicketType)
                        .Select(x => x.UserProviderKey)
                        .ToList();
                }

                // Get others based on customer...
                var others = context.CustomerUsers.Where(cu =>
                    cu.CanAccessOthersTickets &&
                    context.CustomerUsers.Where(x => x.UserProviderKey == ticket.SubmitterKey && x.User.IsApproved).Select(x => x.CustomerId).Contains(cu.CustomerId)
                ).Select(cu => cu.UserProviderKey).Distinct();

                // ... and Internal Group Users
                var othersIG = context.InternalGroupUsers.Where(igu =>
                    igu.CanAccessOthersTickets &&
                    context.InternalGroupUsers.Where(x => x.UserProviderKey == ticket.SubmitterKey && x.User.IsApproved).Select(x => x.InternalGroupId).Contains(igu.InternalGroupId)
                ).Select(igu => igu.UserProviderKey).Distinct();

                // Both membership queries first find the groups the submitter belongs to through
                // an approved user record, then take every member of those groups flagged
                // CanAccessOthersTickets. Union merges customer and internal-group members, and
                // nothing reaches the database until ToList.
                result.others = others.Union(othersIG).Distinct().ToList();

                // Is 1st line ticket
                if (
                    ((ticket.TicketType == TicketTypeEnum.EndUserTicket) && (ticket.TicketState == TicketStateEnum.TicketInQueue) && ticket.ServiceId == null) ||
                    ((ticket.TicketState == TicketStateEnum.TicketInQueue || ticket.TicketState == TicketStateEnum.IncidentInQueue || ticket.TicketState == TicketStateEnum.ServiceRequestInQueue || ticket.TicketState == TicketStateEnum.ProblemRegistered || ticket.TicketState == TicketStateEnum.ChangeRegistered) && ticket.ServiceId != null
                        && context.ServiceTicketTypeParams.Where(x => x.ServiceId == ticket.ServiceId).Any(x => x.TicketType == ticket.TicketType && x.WfDisableTakeFromQueueAction == false)
                        && context.ServiceTicketTypeSupportLineParams.Where(x => x.ServiceId == ticket.ServiceId).Any(x => x.TicketType == ticket.TicketType && x.SupportLine == 1 && x.LimitedAccess == false)
                    )
                )
                {
                    // All 1st line Operators queue if "New Service Request" or all 1st line Operators queue if Service selected and operation are allowed
                    result.operatorsQueueKeys = context.Users
                        .Where(x => x.IsApproved && x.Roles.Any(r => r.Role.Name == "Operator"))
                        .Select(u => u.Id)
                        .ToList();
                }
                else
                {
                    // This point is reached only when the first-line rule above failed, and
                    // without a service no operator or specialist keys are set. Here the
                    // support-line-1 check ignores LimitedAccess, unlike the first-line rule. So a
                    // limited first line yields only the service's own operators instead of every
                    // operator.
                    if (ticket.ServiceId != null)
                    {
                        // ... Service Operators queue if taking from queue is allowed or other operators may access the ticket
                        if (
                            (
                              (
                                (ticket.TicketState == TicketStateEnum.TicketInQueue || ticket.TicketState == TicketStateEnum.IncidentInQueue || ticket.TicketState == TicketStateEnum.ServiceRequestInQueue || ticket.TicketState == TicketStateEnum.ProblemRegistered || ticket.TicketState == TicketStateEnum.ChangeRegistered) &&
                                context.ServiceTicketTypeParams.Where(x => x.ServiceId == ticket.ServiceId).Any(x => x.TicketType == ticket.TicketType && x.WfDisableTakeFromQueueAction == false) &&
                                context.ServiceTicketTypeSupportLineParams.Where(x => x.ServiceId == ticket.ServiceId).Any(x => x.TicketType == ticket.TicketType && x.SupportLine == 1)
                              ) ||
                              (
                                context.ServiceTicketTypeParams.Where(x => x.ServiceId == ticket.ServiceId).Any(x => x.TicketType == ticket.TicketType && x.AllowAccessToOtherOperators == true) && ticket.SolverKey != null
                              )
                            )
                        )
                        {
                            // Get Operators assigned to Service
                            var operatorsQueueKeys = context.ServiceOperators.Where(x => x.ServiceId == ticket.ServiceId).Where(
                                    so => so.TicketType == ticket.TicketType
                                        && so.SupportLine == 1
                                        && so.User.IsApproved
                                ).Select(x => x.UserProviderKey)
                                .Union(
                                    context.ServiceOperatorGroups.Where(x => x.ServiceId == ticket.ServiceId).Where(
                                        sog => sog.TicketType == ticket.TicketType && sog.SupportLine == 1
                                    )
                                    .SelectMany(x => x.OperatorGroup.Users).Where(x => x.User.IsApproved)
                                    .Select(x => x.UserProviderKey)
                                )
                            ;

                            // Operators come from direct line-1 service assignments and from
                            // line-1 operator groups, both limited to approved users. Union drops
                            // a key that appears through both routes.
                            result.operatorsQueueKeys = operatorsQueueKeys.ToList();
                        }

                        // ... Specialist Operators queue if assigned and escalated to 2nd line support
                        if (ticket.FunctionEscalatedTo2ndLineSupport && ticket.Escalated2ndLineSupportKey == null)
                        {
                            // 2nd line support for ticket type and "Service" not assigned, queue visible and operations allowed for Operators queue (all Operators)
                            if (ticket.ServiceId != null
                                && context.ServiceTicketTypeSupportLineParams.Where(x => x.ServiceId == ticket.ServiceId).Any(x => x.TicketType == ticket.TicketType && x.SupportLine == 2 && x.LimitedAccess == false))
                            {
                                // A second line with LimitedAccess false opens the specialist
                                // queue to every approved user in the Operator role. As in the
                                // first-line case, these users are identified by user Id.
                                var queue2Specialists = context.Users
                                    .Where(x => x.IsApproved && x.Roles.Any(r => r.Role.Name == "Operator"))
                                    .Select(u => u.Id);

                                // The specialist queue is filled only while the ticket is
                                // escalated to second line and no second-line key is assigned.
                                // Once that key is set, specialistsQueueKeys stays at its default.
                                result.specialistsQueueKeys = queue2Specialists.ToList();
                            }
                            else
                            {
                                // get the list of specialist operator users of the service
                                var serviceSpecialistKeys = context.ServiceOperators.Where(so =>
                                                                            so.ServiceId == ticket.ServiceId && 
                                                                            so.TicketType == ticket.TicketType
                                                                            && so.SupportLine == 2
                                                                            ).Select(so => so.UserProviderKey);

                                var operatorGroupSpecialistUsers = context.OperatorGroupUsers
                                    .Where(ogu => context.ServiceOperatorGroups.Where(sog =>
                                                            sog.ServiceId == ticket.ServiceId 
                                                                && sog.TicketType == ticket.TicketType
                                                                && sog.SupportLine == 2)
                                                            .Select(sog => sog.OperatorGroupId)
                                                            .Contains(ogu.OperatorGroupId))
                                    .Select(ogu => ogu.UserProviderKey);

                                // Union merges direct specialists and group specialists and
                                // removes duplicate keys, so a user assigned both ways appears
                                // once.
                                var queue2Specialists = serviceSpecialistKeys.Union(operatorGroupSpecialistUsers);

                                result.specialistsQueueKeys = queue2Specialists.ToList();
                            }
                        }
                    }
                }
            }

            // The same instance is returned whether or not a ticket was passed, so callers always
            // receive a non-null result.
            return result;
        }
        #endregion
    }
}
