/*
 * Records one processed email: its UTC time, an optional rule, the subject, sender, recipient,
 * forwarded addresses, message id, the mailbox it came through, and which actions were applied.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class EmailRuleLog : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// This is indexed so log rows can be filtered or sorted by time.
        /// </summary>
        [Index]
        public DateTime CreatedUtc { get; set; }
        /// <summary>
        /// This is nullable, so a log row can exist with no rule attached.
        /// </summary>
        [ForeignKey(nameof(EmailRule))]
        public int? EmailRuleId { get; set; }
        public virtual EmailRule EmailRule { get; set; }
        [MaxLength(512)]
        public string Subject { get; set; }
        [MaxLength(256)]
        public string Sender { get; set; }
        [MaxLength(256)]
        public string Recipient { get; set; }
        public string ForwardedToEmails { get; set; } // semicolon separated
        [MaxLength(998)]
        public string MessageId { get; set; }
        /// <summary>
        /// Unlike EmailRuleId, this is non-nullable, so every log row must name a service mailbox.
        /// </summary>
        [ForeignKey(nameof(ServiceMailbox))]
        public int ServiceMailboxId { get; set; }
        public virtual ServiceMailbox ServiceMailbox { get; set; }
        /// <summary>
        /// The four action flags are stored independently, so one row can mark several actions.
        /// </summary>
        public bool ActionEmailIgnored { get; set; }
        public bool ActionEmailIgnoredAndRejected { get; set; }
        public bool ActionEmailForwarded { get; set; }
        public bool ActionEmailRepliedToSender { get; set; }
    }
}
