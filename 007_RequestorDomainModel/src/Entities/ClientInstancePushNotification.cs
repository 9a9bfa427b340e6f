/*
 * Holds one push notification message for a client instance. The row has its own integer key and
 * links to the instance through a two-part foreign key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Attributes;

namespace Requestor.Domain.Model.Entities
{
    public class ClientInstancePushNotification : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        public int Id { get; set; }

        /// <summary>
        /// This property and Platform both name the same navigation, which makes them one composite
        /// foreign key. Their Column Order values, 1 then 2, must follow the principal key order of
        /// Id then Platform.
        /// </summary>
        [ForeignKey(nameof(ClientInstance))]
        [Column(Order = 1, TypeName = "varchar")]
        [MaxLength(256)]
        [CaseSensitive]
        public string ClientInstanceId { get; set; }
        [ForeignKey(nameof(ClientInstance))]
        [Column(Order = 2)]
        public ClientInstancePlatformEnum Platform { get; set; }

        public virtual ClientInstance ClientInstance { get; set; }

        [Required]
        public string Message { get; set; }
        [MaxLength(16)]
        public string TicketREF { get; set; }
        /// <summary>
        /// This is nullable, so a notification need not refer to any ticket message.
        /// </summary>
        public int? TicketUserMessageId { get; set; }
    }
}
