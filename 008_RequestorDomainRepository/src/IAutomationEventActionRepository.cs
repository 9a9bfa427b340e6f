/*
 * Typed repository for AutomationEventAction entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomationEventActionRepository : IGenericRepository<AutomationEventAction>, IRepositoryBase
    {
    }
}
