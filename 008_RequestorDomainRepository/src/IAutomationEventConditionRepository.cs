/*
 * Typed repository for AutomationEventCondition entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomationEventConditionRepository : IGenericRepository<AutomationEventCondition>, IRepositoryBase
    {
    }
}
