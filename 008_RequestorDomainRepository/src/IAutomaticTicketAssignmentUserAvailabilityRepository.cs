/*
 * Typed repository for AutomaticTicketAssignmentUserAvailability entities; its body adds no
 * members of its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomaticTicketAssignmentUserAvailabilityRepository : IGenericRepository<AutomaticTicketAssignmentUserAvailability>, IRepositoryBase
    {
    }
}
