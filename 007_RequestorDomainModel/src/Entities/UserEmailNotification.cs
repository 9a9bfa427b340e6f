/*
 * Per-user switch saying whether email is sent for one notification resource; the key
 * (UserProviderKey, NotificationResourceValue) allows at most one row per user and resource.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class UserEmailNotification : EntityBase
    {
        [Key, Column(Order = 0, TypeName = "varchar")]
        [ForeignKey("UserDetail")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        public int NotificationResourceValue { get; set; }

        /// <summary>
        /// Typed view over NotificationResourceValue, which is the stored key column; the property
        /// casts the enum to and from that integer.
        /// </summary>
        public NotificationResourceEnum NotificationResource { get => (NotificationResourceEnum)this.NotificationResourceValue; set => this.NotificationResourceValue = (int)value; }

        public bool Send { get; set; }

        public virtual UserDetail UserDetail { get; set; }
    }
}
