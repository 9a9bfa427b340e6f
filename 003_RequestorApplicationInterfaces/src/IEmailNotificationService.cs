/*
 * Declares email notification templates keyed by notification type and language, with optional
 * dependency, service mailbox and service ids. It also covers reading them as a list or query,
 * counting them, and switching all bodies between HTML and plain text.
 */
using System.Collections.Generic;
using System.Web;
using Requestor.Domain.Model.Entities;
using System.Linq;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Interfaces
{
    public interface IEmailNotificationService
    {
        void InsertOrUpdateEmailNotification(NotificationResourceEnum notificationType, LanguageEnum language,
            EmailNotificationDependsOnEnum? dependsOn, int? serviceMailboxId, int? serviceId, string subject, string body);

        /// <summary>
        /// This overload adds a nullable unbreakableByUser flag. SaveUnbreakableByUser sets that
        /// flag by notification type and returns a bool.
        /// </summary>
        void InsertOrUpdateEmailNotification(NotificationResourceEnum notificationType, LanguageEnum language,
            EmailNotificationDependsOnEnum? dependsOn, int? serviceMailboxId, int? serviceId, string subject, string body, bool? unbreakableByUser);

        /// <summary>
        /// Returns an EmailNotification for the type, existing or new, while Exists only answers
        /// whether one is stored.
        /// </summary>
        EmailNotification GetOrGetNew(NotificationResourceEnum notificationType);

        bool Exists(NotificationResourceEnum notificationType);

        int Count();
        
        List<EmailNotification> GetAll();

        bool SaveUnbreakableByUser(NotificationResourceEnum notificationType, bool unbreakable);

        IQueryable<EmailNotification> GetAllAsQueryable();

        IQueryable<EmailNotificationLanguage> EmailNotificationLanguagesQueryable();

        void ChangeAllBodyNotificationsToPlainText(bool isHtml);
    }
}
