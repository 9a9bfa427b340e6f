/*
 * Serves AutomationEventSource entities through IAutomationEventAreaActionRepository, adding
 * nothing to the inherited GenericRepository behaviour.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomationEventAreaActionRepository : GenericRepository<AutomationEventSource>, IAutomationEventAreaActionRepository
    {
    }
}
