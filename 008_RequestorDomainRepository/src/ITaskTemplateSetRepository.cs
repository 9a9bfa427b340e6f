/*
 * Combines the generic repository over TaskTemplateSet with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskTemplateSetRepository : IGenericRepository<TaskTemplateSet>, IRepositoryBase
    {
    }
}
