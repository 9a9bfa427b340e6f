/*
 * Typed repository for AutomationEventSchedulerRun entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomationEventSchedulerRunRepository : IGenericRepository<AutomationEventSchedulerRun>, IRepositoryBase
    {
    }
}
