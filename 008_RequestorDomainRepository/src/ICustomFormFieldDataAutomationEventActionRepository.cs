/*
 * Typed repository for CustomFormFieldDataAutomationEventAction entities; its body adds no members
 * of its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldDataAutomationEventActionRepository : IGenericRepository<CustomFormFieldDataAutomationEventAction>, IRepositoryBase
    {
    }
}
