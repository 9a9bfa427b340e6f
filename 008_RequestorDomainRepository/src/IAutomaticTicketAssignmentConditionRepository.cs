/*
 * Typed repository for AutomaticTicketAssignmentCondition entities; its body adds no members of
 * its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomaticTicketAssignmentConditionRepository : IGenericRepository<AutomaticTicketAssignmentCondition>, IRepositoryBase
    {
    }
}
