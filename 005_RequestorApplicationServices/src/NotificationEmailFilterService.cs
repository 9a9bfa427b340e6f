/*
 * Manages notification e-mail filters and decides whether an address may be sent a notification.
 * Insert and Edit resolve the given mailbox ids into stored mailbox entities, and Insert, Edit and
 * Delete commit through the shared unit of work. CanSendNotification searches every stored filter
 * for one that matches the address or its domain and also fits the notification type and mailbox.
 * If any filter matches, the send is blocked.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class NotificationEmailFilterService : INotificationEmailFilterService
    {
        private INotificationEmailFilterRepository _notificationEmailFilterRepository;
        private IServiceMailboxRepository _serviceMailboxRepository;
        private IUnitOfWork _unitOfWork;
        public NotificationEmailFilterService(
            INotificationEmailFilterRepository notificationEmailFilterRepository,
            IServiceMailboxRepository serviceMailboxRepository,
            IUnitOfWork unitOfWork
        )
        {
            _notificationEmailFilterRepository = notificationEmailFilterRepository;
            _serviceMailboxRepository = serviceMailboxRepository;
            _unitOfWork = unitOfWork;
        }



        public List<NotificationEmailFilter> GetAll()
        {
            return _notificationEmailFilterRepository.GetAll();
        }

        public NotificationEmailFilter Get(int id)
        {
            return _notificationEmailFilterRepository.Get(id);
        }

        /// <summary>
        /// Mailbox ids that match no stored mailbox are dropped. A repeated id yields one mailbox,
        /// because the filter runs over the mailbox table rather than over the list.
        /// </summary>
        public void Insert(NotificationEmailFilter emailFilter, List<int> mailboxes)
        {

            emailFilter.Mailboxes = _serviceMailboxRepository.Query().Where(wh => mailboxes.Contains(wh.Id)).ToList();

            _notificationEmailFilterRepository.Insert(emailFilter);

            _unitOfWork.SaveChanges();
            
        }

        /// <summary>
        /// emailFilter.Id must name a stored filter, since the loaded entity is used without a null
        /// check. Each collection on the tracked entity is cleared before it is replaced wholesale
        /// from the input, and a null domain list leaves the domains null.
        /// </summary>
        public void Edit(NotificationEmailFilter emailFilter, List<int> mailboxes)
        {
            var dbEmailFilter = _notificationEmailFilterRepository.Get(emailFilter.Id);
            dbEmailFilter.Name = emailFilter.Name;
            dbEmailFilter.NotificationEmailFilterEmails.Clear();
            dbEmailFilter.NotificationEmailFilterEmails = emailFilter.NotificationEmailFilterEmails;
            dbEmailFilter.NotificationEmailFilterNotificationResources.Clear();
            dbEmailFilter.NotificationEmailFilterNotificationResources =
                emailFilter.NotificationEmailFilterNotificationResources;
            dbEmailFilter.Mailboxes.Clear();
            dbEmailFilter.Mailboxes = _serviceMailboxRepository.Query().Where(wh => mailboxes.Contains(wh.Id)).ToList();
            dbEmailFilter.NotificationEmailFilterEmailDomains.Clear();
            dbEmailFilter.NotificationEmailFilterEmailDomains =
                emailFilter.NotificationEmailFilterEmailDomains?.ToList();

            _unitOfWork.SaveChanges();
        }

        public void Delete(int id)
        {
            // The filter's e-mails and notification types go with it, as the model's required keys
            // cascade; their tables' first migration made the keys without cascade.
            var dbEmailFilter = _notificationEmailFilterRepository.Get(id);
            // The null-conditional calls let a missing id reach the repository Delete without a
            // lookup error.
            dbEmailFilter?.NotificationEmailFilterEmails.Clear();
            dbEmailFilter?.NotificationEmailFilterNotificationResources.Clear();
            _notificationEmailFilterRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public bool CanSendNotification(string email, NotificationResourceEnum notificationType, int? mailboxId)
        {
            if (StringUtils.IsValidEmail(email))
            {
                var emailDomain = email.Substring(email.IndexOf('@') + 1);

                return !_notificationEmailFilterRepository.Query().Any(an =>
                    (an.NotificationEmailFilterEmails.Select(sl => sl.Email.ToLower()).Contains(email.ToLower()) ||
                     an.NotificationEmailFilterEmailDomains.Select(sl => sl.Domain.ToLower())
                         .Contains(emailDomain.ToLower())) &&
                    (an.NotificationEmailFilterNotificationResources.Any()
                        ? an.NotificationEmailFilterNotificationResources.Select(sl => sl.Resource)
                            .Contains(notificationType)
                        : true) &&
                    (an.Mailboxes.Any() ? an.Mailboxes.Any(man => man.Id == mailboxId) : true)
                );
            }

            return false;
            
        }
    }
}
