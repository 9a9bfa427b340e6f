/*
 * Holds the notification entities for the notification list.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    public class InternalNotificationModel
    {
        public List<InternalNotification> Notifications { get; set; }
    }
}
