/*
 * Stores per-user ticket notifications and tracks when they are read. AddNotification builds and
 * saves a notification under a lock, signals the recipient through NotificationHub, then prunes
 * old history using the configured NotificationHistoryDays, logging instead of throwing if pruning
 * fails. Read state is set either for a whole user through the repository's UpdateReadDate, or per
 * ticket by stamping each unread row and saving once.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Hubs;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class NotificationService : INotificationService
    {
        private INotificationRepository _notificationRepository;
        private IUnitOfWork _unitOfWork;

        /// <summary>
        /// Instance field, so the lock only serializes calls made on the same NotificationService
        /// object.
        /// </summary>
        private Object thisLock = new Object();

        public NotificationService(INotificationRepository notificationRepository, IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
            _notificationRepository = notificationRepository;
        }

        public void AddNotification(string toUserProviderKey, NotificationResourceEnum resource, string userFullname, Ticket ticket, bool important)
        {
            // Forwards with param1 as null, which then goes to StringUtils.Truncate like any other
            // value.
            AddNotification(toUserProviderKey, resource, userFullname, ticket, important, null);
        }

        public void AddNotification(string toUserProviderKey, NotificationResourceEnum resource, string userFullname, Ticket ticket, bool important, String param1)
        {
            lock (thisLock)
            {
                // UserFullname and Param1 pass through StringUtils.Truncate with limits of 256 and
                // 2048.
                Notification notification = new Notification
                {
                    ToUserProviderKey = toUserProviderKey,
                    Ticket = ticket,
                    Resource = resource,
                    CreatedUTC = DateTime.UtcNow,
                    Important = important,
                    UserFullname = StringUtils.Truncate(userFullname, 256),
                    Param1 = StringUtils.Truncate(param1, 2048)                                        
                };

                _notificationRepository.Insert(notification);
                _unitOfWork.SaveChanges();
            }

            // Sent after SaveChanges, so if saving throws, the recipient gets no signal for an
            // unsaved row.
            NotificationHub.SendNotificationToUser(toUserProviderKey);

            try
            {
                // A pruning failure is logged and swallowed, so the notification already saved and
                // signalled still counts as added.
                _notificationRepository.DeleteHistoryAfterDays(RequestorConfig.loadedConfig.ClearLogsSettings.NotificationHistoryDays);
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public IQueryable<Notification> GetAll(string toUserProviderKey)
        {
            return _notificationRepository.Query().Where(x => x.ToUserProviderKey == toUserProviderKey);
        }

        public List<Notification> GetNotificationsPopupDataAndMarkedAsShowed(string toUserProviderKey)
        {
            return _notificationRepository.GetNotificationsPopupDataAndMarkedAsShowed(toUserProviderKey);
        }

        public void SetAsRead(string userProviderKey, DateTime dateUtc)
        {
            _notificationRepository.UpdateReadDate(userProviderKey, dateUtc);
        }

        public void SetAsRead(int ticketId, string userProviderKey, DateTime dateUtc)
        {
            // ToList loads the rows before the loop updates them; the ReadDateUtc == null filter
            // keeps notifications already read at their earlier date.
            var unreadNotifications = _notificationRepository.Query().Where(wh => wh.ToUserProviderKey == userProviderKey && wh.TicketId == ticketId && wh.ReadDateUtc == null).ToList();
            foreach (var n in unreadNotifications)
            {
                n.ReadDateUtc = dateUtc;
                _notificationRepository.Update(n);
            }
            // One SaveChanges commits every update, and it still runs when no unread rows matched.
            _unitOfWork.SaveChanges();
        }
    }
}
