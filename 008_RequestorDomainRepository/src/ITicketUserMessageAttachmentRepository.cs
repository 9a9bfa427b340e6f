/*
 * Combines the generic repository over TicketUserMessageAttachment with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketUserMessageAttachmentRepository : IGenericRepository<TicketUserMessageAttachment>, IRepositoryBase
    {
    }
}
