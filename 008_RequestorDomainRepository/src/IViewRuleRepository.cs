/*
 * Combines the generic repository over ViewRule with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IViewRuleRepository : IGenericRepository<ViewRule>, IRepositoryBase
    {
    }
}
