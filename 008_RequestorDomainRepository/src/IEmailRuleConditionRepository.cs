/*
 * Typed repository for EmailRuleCondition entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailRuleConditionRepository : IGenericRepository<EmailRuleCondition>, IRepositoryBase
    {
    }
}
