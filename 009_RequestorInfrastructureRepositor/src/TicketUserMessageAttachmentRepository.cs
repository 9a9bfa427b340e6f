/*
 * Entity Framework repository for TicketUserMessageAttachment, with nothing beyond the generic
 * repository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketUserMessageAttachmentRepository
        : GenericRepository<TicketUserMessageAttachment>, ITicketUserMessageAttachmentRepository
    {
    }
}
