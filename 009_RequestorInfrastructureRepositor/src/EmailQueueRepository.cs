using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Uses the generic repository unchanged for queued emails.
    /// </summary>
    public class EmailQueueRepository : GenericRepository<EmailQueueItem>, IEmailQueueRepository
    {
    }
}
