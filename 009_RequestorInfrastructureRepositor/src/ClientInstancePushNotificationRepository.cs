/*
 * Entity Framework repository for push notifications, with one added query that returns them
 * together with their related client data.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using System.Data.Entity;
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Model.Entities;
    using Domain.Repository;

    public class ClientInstancePushNotificationRepository : GenericRepository<ClientInstancePushNotification>, IClientInstancePushNotificationRepository
    {
        public List<ClientInstancePushNotification> GetAllIncludeClientInstance()
        {
            // Both includes load in the same query, so each result carries its ClientInstance and
            // that instance's notification types; there is no filter, so every row is read.
            return dbSet
                .Include(x => x.ClientInstance)
                .Include(x => x.ClientInstance.ClientInstancePushNotificationTypes)
                .ToList();
        }
    }
}
