/*
 * Defines a named notification email filter and its mailboxes, email addresses, notification
 * resources and email domains.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class NotificationEmailFilter : EntityBase
    {
        /// <summary>
        /// Only the email domain collection is set to an empty HashSet here, so a new filter can
        /// add domains right away. The other three collections stay null until they are assigned or
        /// loaded by EF.
        /// </summary>
        public NotificationEmailFilter()
        {
            NotificationEmailFilterEmailDomains = new HashSet<NotificationEmailFilterEmailDomain>();
        }

        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public virtual ICollection<ServiceMailbox> Mailboxes { get; set; }
        public virtual ICollection<NotificationEmailFilterEmail> NotificationEmailFilterEmails { get; set; }
        public virtual ICollection<NotificationEmailFilterNotificationResource> NotificationEmailFilterNotificationResources { get; set; }
        public virtual ICollection<NotificationEmailFilterEmailDomain> NotificationEmailFilterEmailDomains { get; set; }
    }
}
