/*
 * Typed repository for NotificationEmailFilter entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface INotificationEmailFilterRepository : IGenericRepository<NotificationEmailFilter>, IRepositoryBase
    {
    }
}
