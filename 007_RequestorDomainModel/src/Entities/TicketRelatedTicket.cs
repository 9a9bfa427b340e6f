/*
 * Directed, typed link from one ticket to another, recording the user who created it, the creation
 * time and an optional description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class TicketRelatedTicket : EntityBase
    {
        /// <summary>
        /// The composite key (TicketIdFrom, TicketIdTo, RelationType) lets the same pair hold
        /// several relations if their types differ, and A to B is a different row from B to A.
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("TicketFrom")]
        public int TicketIdFrom { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("TicketTo")]
        public int TicketIdTo { get; set; }

        public virtual Ticket TicketFrom { get; set; }
        public virtual Ticket TicketTo { get; set; }        

        [Key, Column(Order = 2)]
        public TicketRelationTypeEnum RelationType { get; set; }

        [Index]
        [Required]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        public DateTime CreatedUTC { get; set; }

        public string Description { get; set; }
    }
}
