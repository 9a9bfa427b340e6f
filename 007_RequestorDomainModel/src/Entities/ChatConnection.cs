/*
 * Records where a guest chat session's connection came from: network address, location fields, and
 * the guest's browser and operating system.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatConnection : EntityBase
    {
        /// <summary>
        /// The primary key is also the foreign key to the session, so each guest session has at
        /// most one connection row, and that row shares the session's id.
        /// </summary>
        [Key]
        [ForeignKey(nameof(ChatSession))]
        [Column(TypeName = "varchar")]
        [MaxLength(50)]
        public string ChatSessionId { get; set; }
        public virtual ChatGuestSession ChatSession { get; set; }

        [MaxLength(45)]
        public string Ip { get; set; }

        [MaxLength(100)]
        public string City { get; set; }
        [MaxLength(100)]
        public string Region { get; set; }
        [MaxLength(100)]
        public string Country { get; set; }
        /// <summary>
        /// Both coordinates are nullable, so a connection can be stored without a position.
        /// </summary>
        public double? Longitude { get; set; }
        public double? Latitude { get; set; }
        [MaxLength(100)]
        public string Postal { get; set; }

        /// <summary>
        /// The browser that the guest use
        /// </summary>
        [MaxLength(100)]
        public string Browser { get; set; }
        /// <summary>
        /// The operating system that the guest use
        /// </summary>
        [MaxLength(100)]
        public string Os { get; set; }
    }
}
