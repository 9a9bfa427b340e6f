/*
 * Typed repository for ChatProfileAutomationEventCondition entities; its body adds no members of
 * its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileAutomationEventConditionRepository : IGenericRepository<ChatProfileAutomationEventCondition>, IRepositoryBase
    {
    }
}
