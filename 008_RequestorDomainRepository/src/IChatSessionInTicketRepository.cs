/*
 * Typed repository for ChatSessionInTicket entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatSessionInTicketRepository : IGenericRepository<ChatSessionInTicket>, IRepositoryBase
    {
    }
}
