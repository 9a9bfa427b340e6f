/*
 * Stores e-mail notification templates in two layers. One EmailNotification per notification type
 * holds its DependsOn setting and UnbreakableByUser flag, and EmailNotificationLanguage rows hold
 * the subject and body per language, service mailbox and service. InsertOrUpdateEmailNotification
 * creates whichever layer is missing and overwrites the text without saving. SaveUnbreakableByUser
 * and ChangeAllBodyNotificationsToPlainText commit on their own. The remaining members read
 * through the two repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Emails;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public partial class EmailNotificationService : IEmailNotificationService
    {
        private IEmailNotificationRepository _emailNotificationRepository;
        private IEmailNotificationLanguageRepository _emailNotificationLanguageRepository;
        private IUnitOfWork _unitOfWork;

        public EmailNotificationService(IEmailNotificationRepository emailNotificationRepository,
                                         IEmailNotificationLanguageRepository emailNotificationLanguageRepository,
                                         IUnitOfWork unitOfWork)
        {
            _emailNotificationRepository = emailNotificationRepository;
            _emailNotificationLanguageRepository = emailNotificationLanguageRepository;
            _unitOfWork = unitOfWork;
        }

        public void InsertOrUpdateEmailNotification(NotificationResourceEnum notificationType, LanguageEnum language, EmailNotificationDependsOnEnum? dependsOn, int? serviceMailboxId, int? serviceId, string subject, string body)
        {
            // Forwards with no UnbreakableByUser value, so this overload never changes that flag.
            InsertOrUpdateEmailNotification(notificationType, language, dependsOn, serviceMailboxId, serviceId, subject, body, (bool?)null);
        }

        /// <summary>
        /// Adds the notification when it is missing and updates, or adds, its text for the given
        /// language, mailbox and service. A null unbreakableByUser keeps the stored flag. The caller
        /// saves.
        /// </summary>
        public void InsertOrUpdateEmailNotification(NotificationResourceEnum notificationType, LanguageEnum language, EmailNotificationDependsOnEnum? dependsOn, int? serviceMailboxId, int? serviceId, string subject, string body, bool? unbreakableByUser)
        {
            var notification = _emailNotificationRepository.Get(notificationType);
            if (notification == null)
            {
                notification = new EmailNotification() { NotificationResource = notificationType };
                _emailNotificationRepository.Insert(notification);
            }
            // DependsOn is overwritten on every call, null included, unlike the flag on the next
            // line.
            notification.DependsOn = dependsOn;
            if (unbreakableByUser.HasValue) notification.UnbreakableByUser = unbreakableByUser.Value;

            // The four keys together pick the text row to change. A different language, mailbox or
            // service leads to a new row rather than altering an existing one.
            var notificationLanguage = _emailNotificationLanguageRepository.Query().FirstOrDefault(x => x.NotificationResource == notificationType && x.Language == language
                && x.ServiceMailboxId == serviceMailboxId && x.ServiceId == serviceId);
            if (notificationLanguage == null)
            {
                notificationLanguage = new EmailNotificationLanguage() { NotificationResource = notificationType, Language = language, ServiceMailboxId = serviceMailboxId, ServiceId = serviceId };
                _emailNotificationLanguageRepository.Insert(notificationLanguage);
            }
            notificationLanguage.Subject = subject;
            notificationLanguage.Body = body;
        }

        /// <summary>
        /// Returns false when the notification is not stored.
        /// </summary>
        public bool SaveUnbreakableByUser(NotificationResourceEnum notificationType, bool unbreakable)
        {
            var notification = _emailNotificationRepository.Get(notificationType);
            if (notification == null) return false;
            notification.UnbreakableByUser = unbreakable;
            // Unlike InsertOrUpdateEmailNotification, this commits at once.
            _unitOfWork.SaveChanges();
            return true;
        }

        public EmailNotification GetOrGetNew(NotificationResourceEnum notificationType)
        {
            var notification = _emailNotificationRepository.Get(notificationType);
            if (notification == null)
            {
                // The new object is not inserted, so nothing is stored unless the caller inserts
                // it. It gives the caller default values for a type that has no stored row yet.
                notification = new EmailNotification() { NotificationResource = notificationType };
            }
            return notification;
        }

        public bool Exists(NotificationResourceEnum notificationType)
        {
            // Checks only the type-level row; it says nothing about whether any language texts
            // exist.
            return _emailNotificationRepository.Query().Any(x => x.NotificationResource == notificationType);
        }

        public int Count()
        {
            // Counts text rows across all languages, mailboxes and services, not notification
            // types. The rows are loaded by GetAll before counting.
            return _emailNotificationLanguageRepository.GetAll().Count();
        }

        public List<EmailNotification> GetAll()
        {
            return _emailNotificationRepository.GetAll();
        }

        public IQueryable<EmailNotificationLanguage> EmailNotificationLanguagesQueryable()
        {
            return _emailNotificationLanguageRepository.Query();
        }

        public IQueryable<EmailNotification> GetAllAsQueryable()
        {
            return _emailNotificationRepository.Query();
        }

        public void ChangeAllBodyNotificationsToPlainText(bool isHtml)
        {
            var ennList = _emailNotificationLanguageRepository.GetAll();
            foreach (var enn in ennList)
            {
                // The flag picks the direction: true turns each stored body from plain text into
                // HTML, and false turns HTML into trimmed plain text. Every language row is
                // changed, and all of them are saved in one SaveChanges.
                enn.Body = isHtml ? EmailStringUtils.PlainText2Html(enn.Body) : EmailStringUtils.Html2Plain(enn.Body).Trim();
            }
            _unitOfWork.SaveChanges();
        }
    }
}
