/*
 * Automatic ticket assignment access with two deferred IQueryable queries: one projects
 * assignments by operators, the other pairs a User with an int TicketsCount for one assignment id,
 * through the public-field GetUsersWithTicketsCountResult.
 */
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public class GetUsersWithTicketsCountResult
    {
        public User User;
        public int TicketsCount;
    }

    public interface IAutomaticTicketAssignmentRepository : IGenericRepository<AutomaticTicketAssignment>, IRepositoryBase
    {
        IQueryable<AutomaticTicketAssignmentByOperators> AutomaticTicketAssignmentsByOperators();

        IQueryable<GetUsersWithTicketsCountResult> GetUsersWithTicketsCount(int automaticTicketAssignmentId);
    }
}
