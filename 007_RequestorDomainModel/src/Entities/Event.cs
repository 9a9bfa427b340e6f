/*
 * Stores one event row per logged action: who did it (provider key and a name copy), when in UTC,
 * the event type and source, client details, and optional links to a ticket, customer or time
 * record. Text copies such as CustomerName, TicketRef or TrackTimeRecordDescription sit next to
 * those links, so the row can be read without loading the related entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Event : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// A varchar column of at most 184 characters, the same width the other entities here use
        /// for AspNetUsers.Id keys. Index adds a database index for lookups by user.
        /// </summary>
        [Required, MaxLength(184), Column(TypeName = "varchar"), Index]
        public string UserProviderKey { get; set; }

        [Required, MaxLength(256)]
        public string FullName { get; set; }

        [Required, Index]
        public DateTime DateAddUTC { get; set; }

        public Domain.Enumerations.EventTypeEnum Type { get; set; }

        /// <summary>
        /// Nullable, so an event with no source stores NULL.
        /// </summary>
        public Domain.Model.Enumerations.EventSourceEnum? Source { get; set; }


        /// <summary>
        /// 45 chars IPv4 e.g. 192.168.0.253, IPv4 Mapped Address e.g. ::ffff:192.168.0.253.
        /// </summary>
        [MaxLength(45)]
        public string Ip { get; set; }

        [MaxLength(256)]
        public string Os { get; set; }

        [MaxLength(256)]
        public string Browser { get; set; }

        // https://stackoverflow.com/questions/21577036/mysql-foreign-key-constraint-is-incorrectly-formed
        [ForeignKey("Ticket")]
        public int? TicketId { get; set; }
        /// <summary>
        /// Because it is virtual, Entity Framework can load it lazily. It stays null whenever
        /// TicketId is null.
        /// </summary>
        public virtual Ticket Ticket { get; set; }

        
        // https://stackoverflow.com/questions/21577036/mysql-foreign-key-constraint-is-incorrectly-formed
        [ForeignKey("Customer")]
        public int? CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        
        [MaxLength(256)]
        public string CustomerName { get; set; }

        
        /// <summary>
        /// Neither value has a MaxLength, so both map to unbounded text columns.
        /// </summary>
        public string NewValue { get; set; }
        public string OldValue { get; set; }

        public bool? IsAvailable { get; set; }

        [MaxLength(256)]
        public string PriorityName { get; set; }


        #region New to possibly solve the issue with missing tickets

        /// <summary>
        /// Same 20-character width as TrackTimeRecord.DeletedTicketRef.
        /// </summary>
        [MaxLength(20)]
        public string TicketRef { get; set; }

        [MaxLength(450)]
        public string TicketSubject { get; set; }

        
        [MaxLength(256)]
        public string PropertyName { get; set; }


        #endregion


        #region Track Time related stuff


        /// <summary>
        /// This is the inverse side of TrackTimeRecord.Events.
        /// </summary>
        [ForeignKey("TrackTimeRecord")]
        public int? TrackTimeRecordId { get; set; }
        public virtual TrackTimeRecord TrackTimeRecord { get; set; }

        [MaxLength(256)]
        public string TrackTimeRecordDescription { get; set; }

        public DateTime? TrackTimeRecordDateCreatedUtc { get; set; }


        #endregion
    }
}
