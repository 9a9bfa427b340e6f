/*
 * Combines the generic repository over TicketOtherRequestorTicketRef with IRepositoryBase, adding
 * no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketOtherRequestorTicketRefRepository : IGenericRepository<TicketOtherRequestorTicketRef>, IRepositoryBase
    {
    }
}
