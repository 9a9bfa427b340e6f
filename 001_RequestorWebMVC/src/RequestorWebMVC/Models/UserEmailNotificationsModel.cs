using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A user's choices of which e-mail notifications to receive (Account/_UserEmailNotifications):
    /// the stored Send flag of each notification kind the user has a choice for.
    /// </summary>
    public class UserEmailNotificationsModel : UserGeneralModel
    {
        public Dictionary<NotificationResourceEnum, bool> Notifications { get; set; }
    }
}
