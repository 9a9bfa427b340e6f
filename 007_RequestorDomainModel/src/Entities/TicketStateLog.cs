/*
 * Records that a ticket entered a given state and when; a ticket's state history is the set of its
 * rows.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketStateLog : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// TicketId and EnteredUtc make up the composite index IX_TicketIdAndEnteredUtc in that
        /// order, which matches looking up one ticket's entries sorted by entry time.
        /// </summary>
        [ForeignKey("Ticket")]
        [Index("IX_TicketIdAndEnteredUtc", Order = 1)]
        public int TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        public TicketStateEnum TicketState { get; set; }

        [Index("IX_TicketIdAndEnteredUtc", Order = 2)]
        public DateTime EnteredUtc { get; set; }
    }
}
