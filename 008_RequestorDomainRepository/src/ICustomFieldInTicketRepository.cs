/*
 * Typed repository for CustomFieldInTicket entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFieldInTicketRepository : IGenericRepository<CustomFieldInTicket>, IRepositoryBase
    {
    }
}
