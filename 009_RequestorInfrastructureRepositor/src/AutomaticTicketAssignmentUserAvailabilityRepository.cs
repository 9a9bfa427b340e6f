/*
 * Exposes AutomaticTicketAssignmentUserAvailability entities through
 * IAutomaticTicketAssignmentUserAvailabilityRepository, inheriting every operation from
 * GenericRepository and adding nothing.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomaticTicketAssignmentUserAvailabilityRepository : GenericRepository<AutomaticTicketAssignmentUserAvailability>, IAutomaticTicketAssignmentUserAvailabilityRepository
    {
    }
}
