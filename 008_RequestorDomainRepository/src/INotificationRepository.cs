/*
 * Notification access: generic CRUD, a purge by age in days, a List of popup notifications for one
 * recipient key, and a per-user read-date update taking a UTC time.
 */
using System;
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface INotificationRepository : IGenericRepository<Notification>, IRepositoryBase
    {
        void DeleteHistoryAfterDays(int days);

        List<Notification> GetNotificationsPopupDataAndMarkedAsShowed(string toUserProviderKey);

        void UpdateReadDate(string userProviderKey, DateTime dateUtc);
    }
}
