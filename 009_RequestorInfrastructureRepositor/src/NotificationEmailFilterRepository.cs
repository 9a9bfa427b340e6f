/*
 * Repository for NotificationEmailFilter entities; it adds no members to GenericRepository's
 * operations.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;

    public class NotificationEmailFilterRepository : GenericRepository<NotificationEmailFilter>, INotificationEmailFilterRepository
    {
    }
}
