/*
 * Adds no queries of its own to the generic repository for email rule conditions.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class EmailRuleConditionRepository : GenericRepository<EmailRuleCondition>, IEmailRuleConditionRepository
    {
    }
}
