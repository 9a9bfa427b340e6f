/*
 * Declares CRUD for NotificationEmailFilter, whose insert and edit also take a list of mailbox
 * ids, plus CanSendNotification, a yes/no check for an email and notification type.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface INotificationEmailFilterService
    {
        List<NotificationEmailFilter> GetAll();
        NotificationEmailFilter Get(int id);
        void Insert(NotificationEmailFilter emailFilter, List<int> mailboxes);
        void Edit(NotificationEmailFilter emailFilter, List<int> mailboxes);
        void Delete(int id);

        /// <summary>
        /// mailboxId defaults to null, so callers may omit it.
        /// </summary>
        bool CanSendNotification(string email, NotificationResourceEnum notificationType, int? mailboxId = null);

    }
}
