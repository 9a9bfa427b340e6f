using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Table used for merging two ore more Tickets.
    /// Rules:
    /// In tree of tickets must be nodes only with condition
    /// that child node is merged to it's parent.
    /// So ticket can be only once as "TicketIdMerged" column number.
    /// </summary>
    public class TicketMerge : EntityBase
    {
        /// <summary>
        /// The key is the primary and merged ticket pair; it does not by itself stop one ticket
        /// being merged into two parents, so the rule above has to be kept by the code that writes
        /// merges.
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("TicketPrimary")]
        public int TicketIdPrimary { get; set; }
        public virtual Ticket TicketPrimary { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("TicketMerged")]
        public int TicketIdMerged { get; set; }
        public virtual Ticket TicketMerged { get; set; }

        /// <summary>
        /// UserProviderKey for person, who has changed property "TicketIdMerged"
        /// </summary>
        [Index, Required, MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Tells whether the merged ticket was closed as part of the merge.
        /// </summary>
        public bool MergedTicketHasBeenClosed { get; set; }
    }
}
