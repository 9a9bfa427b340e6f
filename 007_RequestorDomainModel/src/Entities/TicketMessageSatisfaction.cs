/*
 * Records one rating a user gave for a ticket message under a satisfaction survey, keyed by the
 * survey and the message together. The chosen option, a numeric value and free text are stored
 * along with the user's provider key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    [Table("TicketMessageSatisfactions")]
    public class TicketMessageSatisfaction : EntityBase
    {
        /// <summary>
        /// SatisfactionId comes first in the key, so each message can have one row per
        /// satisfaction.
        /// </summary>
        [Key, ForeignKey("Satisfaction")]
        [Column(Order = 0)]
        public int SatisfactionId { get; set; }

        [Key, ForeignKey("TicketMessage")]
        [Column(Order = 1)]
        public int TicketMessageId { get; set; }

        /// <summary>
        /// UserProviderKey for person, who has changed and saved this entity
        /// </summary>
        [Index, Column(TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }

        [ForeignKey("SatisfactionOption")]
        public int SatisfactionOptionId { get; set; }
        public double Value { get; set; }
        public string Text { get; set; }

        public virtual SatisfactionOption SatisfactionOption { get; set; }
        public virtual Satisfaction Satisfaction { get; set; }
        public virtual TicketMessage TicketMessage { get; set; }
    }
}
