/*
 * Combines the generic repository over TaskTemplateSetTicketType with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskTemplateSetTicketTypeRepository : IGenericRepository<TaskTemplateSetTicketType>, IRepositoryBase
    {
    }
}
