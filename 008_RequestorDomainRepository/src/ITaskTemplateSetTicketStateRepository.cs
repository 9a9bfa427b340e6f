/*
 * Combines the generic repository over TaskTemplateSetTicketState with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskTemplateSetTicketStateRepository : IGenericRepository<TaskTemplateSetTicketState>, IRepositoryBase
    {
    }
}
