/*
 * Combines the generic repository over UserTicketRightBoxOrder with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserTicketRightBoxOrderRepository : IGenericRepository<UserTicketRightBoxOrder>, IRepositoryBase
    {
    }
}
