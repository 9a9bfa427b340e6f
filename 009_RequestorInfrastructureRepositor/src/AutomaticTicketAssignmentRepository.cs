/*
 * Builds Entity Framework queries on the shared context that link operators to enabled automatic
 * ticket assignment rules. A rule applies to an operator when its SolversScope is 2, or 3 and the
 * operator is in one of its operator groups, or 5 and the operator is in its Users. Availability
 * is the operator's own availability row for the rule if there is one; otherwise it is true only
 * when the rule does not allow operators to change their availability.
 */
using System.Data.Entity;
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomaticTicketAssignmentRepository : GenericRepository<AutomaticTicketAssignment>, IAutomaticTicketAssignmentRepository
    {
        /// <summary>
        /// Returns operators sorted by last name, keeping only those with at least one enabled
        /// applicable rule, each with those rules ordered by Index and their availability.
        /// </summary>
        public IQueryable<AutomaticTicketAssignmentByOperators> AutomaticTicketAssignmentsByOperators()
        {
            return context.Users.OrderBy(or => or.UserDetail.LastName).Where(t => t.Roles.Any(an => an.Role.Name == "Operator") && context.AutomaticTicketAssignments.OrderBy(or => or.Index).Where(wh => wh.Enable == true && ((int)wh.SolversScope == 2 || ((int)wh.SolversScope == 3 && wh.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == t.Id)) || ((int)wh.SolversScope == 5 && wh.Users.Any(an => an.Id == t.Id)))).Any()).Select(t => new AutomaticTicketAssignmentByOperators { UserId = t.Id, OperatorsAutomaticTicketAssignments = context.AutomaticTicketAssignments.OrderBy(or => or.Index).Where(wh => wh.Enable == true && ((int)wh.SolversScope == 2 || ((int)wh.SolversScope == 3 && wh.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == t.Id)) || ((int)wh.SolversScope == 5 && wh.Users.Any(an => an.Id == t.Id)))).Select(sl => new AutomaticTicketAssignmentOperatorAvailability {Name = sl.Name, Id = sl.Id, Available = (sl.AutomaticTicketAssignmentUserAvailabilities.Any(an => an.UserId == t.Id) ? sl.AutomaticTicketAssignmentUserAvailabilities.FirstOrDefault(an => an.UserId == t.Id).Available : !sl.AllowOperatorsToChangeTheirAvailability) }).ToList() });
        }

        /// <summary>
        /// Deferred query over the operators the rule can pick (same scopes and availability as
        /// above) with the number of open, unarchived tickets each of them solves.
        /// </summary>
        public IQueryable<GetUsersWithTicketsCountResult> GetUsersWithTicketsCount(int automaticTicketAssignmentId)
        {
            // Pairs each operator with the given rule only when that rule applies to them, so an
            // unknown id yields no rows. Tickets are matched by SolverKey equal to the user id.
            // AsEnumerable makes the final projection run in memory after the database query.
            return context.Users
                .Where(t => t.Roles.Any(an => an.Role.Name == "Operator"))
                .SelectMany(t => context.AutomaticTicketAssignments.Where(wh => wh.Id == automaticTicketAssignmentId && ((int)wh.SolversScope == 2 || ((int)wh.SolversScope == 3 && wh.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == t.Id)) || ((int)wh.SolversScope == 5 && wh.Users.Any(an => an.Id == t.Id)))), (t, ata) => new { t, ata })
                .Where(h => h.ata.AutomaticTicketAssignmentUserAvailabilities.Any(an => an.UserId == h.t.Id) ? h.ata.AutomaticTicketAssignmentUserAvailabilities.FirstOrDefault(an => an.UserId == h.t.Id).Available : !h.ata.AllowOperatorsToChangeTheirAvailability)
                .Select(h => new { h.t, ticketsCount = context.Tickets.Count(c => c.SolverKey == h.t.Id && !c.Closed && !c.Archived) })
                .AsEnumerable()
                .Select(sl => new GetUsersWithTicketsCountResult { User = sl.t, TicketsCount = sl.ticketsCount })
                .AsQueryable();
        }
    }
}
