/*
 * Holds the subject and body of one email notification in one language, optionally narrowed to a
 * service or a service mailbox.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class EmailNotificationLanguage : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// The enum value itself is the foreign key to EmailNotification, so that entity's key must
        /// be of this enum type.
        /// </summary>
        [ForeignKey("EmailNotification")]
        public NotificationResourceEnum NotificationResource { get; set; }
        public virtual EmailNotification EmailNotification { get; set; }

        public LanguageEnum Language { get; set; }

        [ForeignKey("Service")]
        public int? ServiceId { get; set; }
        public virtual Service Service { get; set; }

        [ForeignKey("ServiceMailbox")]
        public int? ServiceMailboxId { get; set; }
        public ServiceMailbox ServiceMailbox { get; set; }

        [Required, MaxLength(256)]
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
