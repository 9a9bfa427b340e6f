/*
 * Combines the generic repository over TicketApproval with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketApprovalRepository : IGenericRepository<TicketApproval>, IRepositoryBase
    {
    }
}
