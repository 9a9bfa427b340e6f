namespace Requestor.Domain.Model.Entities
{
    using Requestor.Domain.Model.Enumerations;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Dopis
    /// </summary>
    public class Notification : EntityBase
    {
        /// <summary>
        /// Primary Key.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the recipient adress.
        /// </summary>
        /// <value>
        /// The recipient adress.
        /// </value>
        [Required, MaxLength(AppLimit.MaxAdUserNameOrSidLength), Column(TypeName = "varchar"), Index]
        public string ToUserProviderKey { get; set; }

        /// <summary>
        /// Foreign key to the Ticket.
        /// </summary>
        [ForeignKey("Ticket")]
        public int? TicketId { get; set; }

        /// <summary>
        /// DateTime creation.
        /// </summary>
        [Index]
        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Notification"/> is showed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if showed; otherwise, <c>false</c>.
        /// </value>
        [Index]
        public bool Showed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Notification"/> is important.
        /// </summary>
        /// <value>
        ///   <c>true</c> if important; otherwise, <c>false</c>.
        /// </value>
        public bool Important { get; set; }

        /// <summary>
        /// Operator fullname who caused the notification.
        /// </summary>        
        [MaxLength(AppLimit.MaxTitleLength)]
        public string UserFullname { get; set; }

        /// <summary>
        /// Item that was referenced in notification. Similar to DataKey in <see cref="Ticket"/> entity.
        /// </summary>
        [MaxLength(2048)]
        public string Param1 { get; set; }

        /// <summary>
        /// Gets or sets the read date UTC.
        /// </summary>
        /// <value>
        /// The read date UTC.
        /// </value>
        [Index]
        public DateTime? ReadDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the ticket.
        /// </summary>
        /// <value>
        /// The ticket.
        /// </value>
        public virtual Ticket Ticket { get; set; }

        /// <summary>
        /// Gets or sets the resource.
        /// </summary>
        /// <value>
        /// The resource.
        /// </value>
        public NotificationResourceEnum Resource { get; set; }
    }
}
