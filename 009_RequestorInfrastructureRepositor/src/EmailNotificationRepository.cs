using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Uses the generic repository unchanged for email notifications.
    /// </summary>
    public class EmailNotificationRepository : GenericRepository<EmailNotification>, IEmailNotificationRepository
    {
    }
}
