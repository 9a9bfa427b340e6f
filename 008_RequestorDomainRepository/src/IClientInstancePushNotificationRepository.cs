/*
 * Generic CRUD for client instance push notifications plus GetAllIncludeClientInstance, which
 * returns a materialized List rather than a query.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IClientInstancePushNotificationRepository : IGenericRepository<ClientInstancePushNotification>, IRepositoryBase
    {
        List<ClientInstancePushNotification> GetAllIncludeClientInstance();
    }
}
