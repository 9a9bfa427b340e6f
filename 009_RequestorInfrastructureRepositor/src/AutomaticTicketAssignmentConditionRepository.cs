/*
 * Repository for AutomaticTicketAssignmentCondition entities; it adds no members and takes all
 * behavior from GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomaticTicketAssignmentConditionRepository : GenericRepository<AutomaticTicketAssignmentCondition>, IAutomaticTicketAssignmentConditionRepository
    {
    }
}
