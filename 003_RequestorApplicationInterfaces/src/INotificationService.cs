/*
 * Declares per-user notifications about tickets: two AddNotification overloads, the second adding
 * a string param1, plus reads and read-marking keyed by the recipient's user provider key.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface INotificationService
    {
        void AddNotification(string toUserProviderKey, NotificationResourceEnum resource, string userFullname, Ticket ticket, bool important);
        void AddNotification(string toUserProviderKey, NotificationResourceEnum resource, string userFullname, Ticket ticket, bool important, string param1);
        IQueryable<Notification> GetAll(string toUserProviderKey);
        /// <summary>
        /// Returns a materialised List rather than the IQueryable that GetAll gives.
        /// </summary>
        System.Collections.Generic.List<Notification> GetNotificationsPopupDataAndMarkedAsShowed(string toUserProviderKey);
        /// <summary>
        /// Both overloads take a UTC date; the second also narrows by ticket id.
        /// </summary>
        void SetAsRead(string userProviderKey, System.DateTime dateUtc);
        void SetAsRead(int ticketId, string userProviderKey, System.DateTime dateUtc);
    }
}
