using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Requestor.Domain.Model.Attributes;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Spokenost uživatele s vyřízením požadavků
    /// </summary>
    public class TicketSatisfaction : EntityBase
    {
        /// <summary>
        /// One row per survey and ticket, since the two ids form the key.
        /// </summary>
        [Key, ForeignKey("Satisfaction")]
        [Column(Order = 0)]
        public int SatisfactionId { get; set; }

        [Key, ForeignKey("Ticket")]
        [Column(Order = 1)]
        public int TicketId { get; set; }

        /// <summary>
        /// UserProviderKey for person, who has changed and saved this entity
        /// </summary>
        [Index, Column(TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Nullable, so a row can exist before the user picks an option, unlike
        /// TicketMessageSatisfaction.
        /// </summary>
        [ForeignKey("SatisfactionOption")]
        public int? SatisfactionOptionId { get; set; }

        /// <summary>
        /// UTCTime
        /// </summary>
        public DateTime CreatedUtc { get; set; }
        public double? Value { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Hash is required for editing this entity by email sent to person, who has requested for something.
        /// If entity is in stage satisfaction waiting, and email was not already sent, this value is null.
        /// </summary>
        [Index(IsUnique=true), MaxLength(36), CaseSensitive]
        public string UrlHash { get; set; }

        /// <summary>
        /// Identicates state, if email has already sent to (not no-reply) email from SmtpServer
        /// configuration in section "Satisfaction email notifications". Email is sent only once time
        /// if ticket is being set to satisfaction status.
        /// </summary>
        public bool EmailWasSent { get; set; }

        /// <summary>
        /// IsCompleted and CompletedUtc are separate fields, so they must be set together to agree.
        /// </summary>
        public bool IsCompleted { get; set; }
        public DateTime? CompletedUtc { get; set; }

        public virtual SatisfactionOption SatisfactionOption { get; set; }
        public virtual Satisfaction Satisfaction { get; set; }
        public virtual Ticket Ticket { get; set; }
    }
}
