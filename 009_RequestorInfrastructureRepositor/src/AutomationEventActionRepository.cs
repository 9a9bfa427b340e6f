/*
 * Serves AutomationEventAction entities through IAutomationEventActionRepository, with all
 * behaviour inherited from GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomationEventActionRepository : GenericRepository<AutomationEventAction>, IAutomationEventActionRepository
    {
    }
}
