/*
 * Holds one time or unit entry for billing: an optional ticket, customer, activity and group, plus
 * duration, time window, price, count, currency and invoice state. Four separate User references
 * (creator, assignee, last updater, approval changer) point at the same table. User tells them
 * apart with matching InverseProperty attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TrackTimeRecord : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("Ticket")]
        public int? TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a record with no measured duration stores NULL rather than zero.
        /// </summary>
        public long? DurationInSeconds { get; set; }

        /// <summary>
        /// Each of the four user keys uses varchar(184) to match AspNetUsers.Id. Without the
        /// InverseProperty pairs on User, Entity Framework could not tell which collection goes
        /// with which key.
        /// </summary>
        [MaxLength(184)]    // see AspNetUsers.Id
        [Column(TypeName = "varchar")]
        [ForeignKey("CreatedByUser")]
        public string CreatedByUserProviderKey { get; set; }
        public virtual User CreatedByUser { get; set; }

        /// <summary>
        /// The name is stored as text next to the key, so the record carries a readable name
        /// without loading User.
        /// </summary>
        public string CreatedByUserFullName { get; set; }

        [MaxLength(184)]    // see AspNetUsers.Id
        [Column(TypeName = "varchar")]
        [ForeignKey("AssignedToUser")]
        public string AssignedToUserProviderKey { get; set; }
        public virtual User AssignedToUser { get; set; }

        public string AssignedToUserFullName { get; set; }

        public DateTime CreatedUTC { get; set; }
        public DateTime? FromUtc { get; set; }
        public DateTime? UntilUtc { get; set; }


        [ForeignKey("Customer")]
        public int? CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        [ForeignKey("Activity")]
        public int? ActivityId { get; set; }
        public virtual Activity Activity { get; set; }
        
        /// <summary>
        /// Price is stored separately from TotalPrice, and neither is computed in this class.
        /// </summary>
        public double Price { get; set; }
        public Enumerations.CurrencyEnum Currency { get; set; }
        public Enumerations.InvoiceStateEnum InvoiceState { get; set; }
        public DateTime? InvoicedDate { get; set; }
        public DateTime? LastUpdatedUtc { get; set; }

        [MaxLength(184)]    // see AspNetUsers.Id
        [Column(TypeName = "varchar")]
        [ForeignKey("LastUpdatedByUser")]
        public string LastUpdatedByUserProviderKey { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        [MaxLength(50)]
        public string InvoiceNumber { get; set; }

        [ForeignKey("TrackTimeGroup")]
        public int? TrackTimeGroupId { get; set; }
        public virtual TrackTimeGroup TrackTimeGroup { get; set; }

        /// <summary>
        /// Nullable, so an entry with no count stores NULL.
        /// </summary>
        public double? Count { get; set; }
        
        public bool Approved { get; set; }

        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [ForeignKey("ApprovedChangedByUser")]
        public string ApprovedChangedByUserProviderKey { get; set; }
        public virtual User ApprovedChangedByUser { get; set; }
        /// <summary>
        /// Unlike its nullable user key, this is a non-nullable DateTime. It always holds a value,
        /// even for a record whose approval was never changed.
        /// </summary>
        public DateTime ApprovedChangedUtc { get; set; }

        /// <summary>
        /// TimeUnit is optional. GeneralUnitLabel gives free text of up to 256 characters for the
        /// unit.
        /// </summary>
        public Enumerations.ActivityUnitEnum? TimeUnit { get; set; }

        [MaxLength(256)]
        public string GeneralUnitLabel { get; set; }

        /// <summary>
        /// Price of a whole time record (price per unit times count e.g. hours accounted).
        /// </summary>
        public double TotalPrice { get; set; }

        public DateTime? DateOfImplementationUtc { get; set; }

        public virtual ICollection<AutomationEventLog> AutomationEventLogs { get; set; }
        /// <summary>
        /// This is the inverse of Event.TrackTimeRecordId, so it lists the events that reference
        /// this record.
        /// </summary>
        public virtual ICollection<Event> Events { get; set; }
        
        /// <summary>
        /// If record is draft
        /// </summary>
        public bool Draft { get; set; }

        /// <summary>
        /// Same 20-character width as Event.TicketRef.
        /// </summary>
        [MaxLength(20)]
        public string DeletedTicketRef { get; set; }
    }
}
