/*
 * Typed repository for EmailNotification entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailNotificationRepository : IGenericRepository<EmailNotification>, IRepositoryBase
    {
    }
}
