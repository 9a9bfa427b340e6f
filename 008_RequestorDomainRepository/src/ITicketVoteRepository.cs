/*
 * Combines the generic repository over TicketVote with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketVoteRepository : IGenericRepository<TicketVote>, IRepositoryBase
    {
    }
}
