/*
 * Typed repository for EmailRuleConditionValue entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailRuleConditionValueRepository : IGenericRepository<EmailRuleConditionValue>, IRepositoryBase
    {
    }
}
