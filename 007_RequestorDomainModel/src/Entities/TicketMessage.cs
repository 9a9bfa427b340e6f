/*
 * Abstract base for messages on a ticket, extended by TicketSysMessage and TicketUserMessage; each
 * row belongs to one Ticket through TicketId and can own a collection of TicketMessageSatisfaction
 * records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public abstract class TicketMessage : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        [Index]
        public DateTime CreatedUTC { get; set; }

        [Index]
        public bool Private { get; set; }

        public virtual Ticket Ticket { get; set; }
        public virtual ICollection<TicketMessageSatisfaction> TicketMessageSatisfactions { get; set; }
    }
}
