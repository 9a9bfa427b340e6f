/*
 * Typed repository for ChatProfileAutomationEventConditionValue entities; its body adds no members
 * of its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileAutomationEventConditionValueRepository : IGenericRepository<ChatProfileAutomationEventConditionValue>, IRepositoryBase
    {
    }
}
