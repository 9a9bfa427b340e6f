/*
 * Combines the generic repository over TicketTag with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketTagRepository : IGenericRepository<TicketTag>, IRepositoryBase
    {
    }
}
