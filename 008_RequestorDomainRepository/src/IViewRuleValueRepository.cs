/*
 * Combines the generic repository over ViewRuleValue with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IViewRuleValueRepository : IGenericRepository<ViewRuleValue>, IRepositoryBase
    {
    }
}
