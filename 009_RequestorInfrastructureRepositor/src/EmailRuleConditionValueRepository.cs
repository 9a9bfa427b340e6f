/*
 * Adds no queries of its own to the generic repository for email rule condition values.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class EmailRuleConditionValueRepository : GenericRepository<EmailRuleConditionValue>, IEmailRuleConditionValueRepository
    {
    }
}
