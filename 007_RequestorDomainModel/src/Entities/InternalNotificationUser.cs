/*
 * Links a user key to an internal notification. The two together are the primary key, so a user is
 * attached at most once per notification.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InternalNotificationUser : EntityBase
    {
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Column Order 1 puts the notification id after the user key in the composite key.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(InternalNotification))]
        public int InternalNotificationId { get; set; }
        public virtual InternalNotification InternalNotification { get; set; }
    }
}
