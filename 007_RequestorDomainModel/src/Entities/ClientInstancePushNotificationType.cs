/*
 * Records which general notification types are set for a client instance, with one row for each
 * instance, platform and type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Attributes;

namespace Requestor.Domain.Model.Entities
{
    public class ClientInstancePushNotificationType : EntityBase
    {
        /// <summary>
        /// All three Key properties form the primary key, so a type can be stored only once per
        /// instance. The first two also form the foreign key to ClientInstance, in its key order.
        /// </summary>
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [ForeignKey(nameof(ClientInstance))]
        [MaxLength(256)]
        [CaseSensitive]
        public string ClientInstanceId { get; set; }

        [Key()]
        [Column(Order = 1)]
        [ForeignKey(nameof(ClientInstance))]
        public ClientInstancePlatformEnum Platform { get; set; }

        public virtual ClientInstance ClientInstance { get; set; }

        [Key()]
        [Column(Order = 2)]
        public GeneralNotificationTypeEnum GeneralNotificationType { get; set; }
    }
}
