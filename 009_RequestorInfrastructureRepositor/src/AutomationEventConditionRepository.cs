/*
 * Serves AutomationEventCondition entities through IAutomationEventConditionRepository, with all
 * behaviour inherited from GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomationEventConditionRepository : GenericRepository<AutomationEventCondition>, IAutomationEventConditionRepository
    {
    }
}
