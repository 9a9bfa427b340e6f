using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Serves AutomationEventSchedulerRun entities via IAutomationEventSchedulerRunRepository,
    /// adding nothing to GenericRepository.
    /// </summary>
    public class AutomationEventSchedulerRunRepository : GenericRepository<AutomationEventSchedulerRun>, IAutomationEventSchedulerRunRepository
    {
    }
}
