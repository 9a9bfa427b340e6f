/*
 * Typed repository whose entity type is AutomationEventSource; it adds no members of its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomationEventAreaActionRepository : IGenericRepository<AutomationEventSource>, IRepositoryBase
    {
    }
}
