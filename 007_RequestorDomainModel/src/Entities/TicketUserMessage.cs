using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Attributes;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Message written by a user, as opposed to TicketSysMessage. It shares its Id space with
    /// system messages through TicketMessage.
    /// </summary>
    public class TicketUserMessage : TicketMessage
    {
        public bool FirstMessage { get; set; }

        /// <summary>
        /// Required, varchar(184) and indexed, the same form as the other user keys.
        /// </summary>
        [Required]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [Index]
        public string UserProviderKey { get; set; }
        public string FullName { get; set; }
        public string NoteBesideName { get; set; }

        public bool Html { get; set; }

        /// <summary>
        /// Subject is capped at 450 characters, while Body and BodyHtml have no limit.
        /// </summary>
        [MaxLength(450)]
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Returns an empty string, not null, when Deleted, even if Body is null. The *Original*
        /// variants below return null instead.
        /// </summary>
        public string BodyRespectingDeleted => Deleted ? "" : Body;

        public string BodyHtml { get; set; }
        /// <summary>
        /// Same rule as BodyRespectingDeleted: an empty string whenever Deleted.
        /// </summary>
        public string BodyHtmlRespectingDeleted => Deleted ? "" : BodyHtml;

        /// <summary>
        /// HTML is manually sanitized before save? does not take into account Ids of sumbitted message attachments - that needs to be done after
        /// </summary>
        public bool BodyHtmlSanitized { get; set; }

        public int? SolvingTimeInMinutes { get; set; }

        /// <summary>
        /// indicates, that the message body was edited after the message was first created (and presumably sent)
        /// </summary>
        public bool Edited { get; set; }

        /// <summary>
        /// if edited was set, this will contain the time when was last edited, null otherwise
        /// </summary>
        public DateTime? EditedTimeUTC { get; set; }

        /// <summary>
        /// indicates if the message should be deleted - meaning the subject is cleared and the message text is erased
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// if deleted was set, this will contain the time when this message was deleted, null otherwise
        /// </summary>
        public DateTime? DeletedTimeUTC { get; set; }

        /// <summary>
        /// this will contain original plain-text body but only if the message was edited (for audit purposes)
        /// </summary>
        public string BodyOriginal { get; set; }
        /// <summary>
        /// Returns null rather than "" when Deleted, unlike BodyRespectingDeleted.
        /// </summary>
        public string BodyOriginalRespectingDeleted => Deleted ? null : BodyOriginal;

        /// <summary>
        /// this will contain original HTML body but only if the message was edited (for audit purposes)
        /// </summary>
        public string BodyHtmlOriginal { get; set; }
        public string BodyHtmlOriginalRespectingDeleted => Deleted ? null : BodyHtmlOriginal;

        /// <summary>
        /// HTML is manually sanitized before save? used when storing off the BodyHtmlOriginal
        /// </summary>
        public bool BodyHtmlOriginalSanitized { get; set; }

        public bool IsMobileDevice { get; set; }

        public TicketUserMessageSourceEnum Source { get; set; }
        public bool SentViaOutboundEmail { get; set; }

        /// <summary>
        /// Original from. This is not necessary equal to the outbound message 'From' ... ReplyTo may be a different case!
        /// </summary>
        [MaxLength(254)]
        public string SentViaOutboundEmailFrom { get; set; }

        /// <summary>
        /// semicolon-separated list of email addresses
        /// </summary>
        public string SentViaOutboundEmailTo { get; set; }

        /// <summary>
        /// semicolon-separated list of email addresses
        /// </summary>
        public string SentViaOutboundEmailCc { get; set; }

        /// <summary>
        /// semicolon-separated list of email addresses
        /// </summary>
        public string SentViaOutboundEmailBcc { get; set; }

        public bool Forwarded { get; set; }

        [NotMapped]
        public bool ForwardedOldStyle => BodyHtml != null && BodyHtml.StartsWith("<div class=\"fw-message\">");

        [Index]
        [MaxLength(256)]
        [CaseSensitive]
        public string DeliveredEmailUniqueId { get; set; }

        [MaxLength(254)]
        public string DeliveredEmailFrom { get; set; }

        [MaxLength(256)]
        public string DeliveredEmailFromFriendlyName { get; set; }

        /// <summary>
        /// Same varchar(184) form as UserProviderKey, so the two can be compared or joined
        /// directly.
        /// </summary>
        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [Display(Name = "OperatorKey", ResourceType = typeof(Localization))]
        public string OperatorKey { get; set; }

        /// <summary>
        /// Second Ticket reference on this entity. The [ForeignKey] attributes pair each id with
        /// its own navigation, so EF keeps them apart from Ticket.
        /// </summary>
        [ForeignKey("MergedFromTicket")]
        public int? MergedFromTicketId { get; set; }

        public virtual Ticket MergedFromTicket { get; set; }

        public virtual ICollection<TicketUserMessageEmailAddress> DeliveredEmails { get; set; }

        /// <summary>
        /// Each Delivered* list filters DeliveredEmails by recipient type, sorts by Index and
        /// builds a new list on every read. DeliveredEmails must be loaded, because Where throws
        /// ArgumentNullException on null.
        /// </summary>
        [NotMapped]
        public List<EmailAddressWithFriendlyName> DeliveredEmailsTo => DeliveredEmails.Where(x => x.Type == EmailAddressRecipientTypeEnum.To).OrderBy(x => x.Index).Select(x => new EmailAddressWithFriendlyName() { EmailAddress = x.EmailAddress, FriendlyName = x.FriendlyName }).ToList();

        [NotMapped]
        public List<EmailAddressWithFriendlyName> DeliveredEmailsCc => DeliveredEmails.Where(x => x.Type == EmailAddressRecipientTypeEnum.Cc).OrderBy(x => x.Index).Select(x => new EmailAddressWithFriendlyName() { EmailAddress = x.EmailAddress, FriendlyName = x.FriendlyName }).ToList();

        [NotMapped]
        public List<EmailAddressWithFriendlyName> DeliveredEmailsBcc => DeliveredEmails.Where(x => x.Type == EmailAddressRecipientTypeEnum.Bcc).OrderBy(x => x.Index).Select(x => new EmailAddressWithFriendlyName() { EmailAddress = x.EmailAddress, FriendlyName = x.FriendlyName }).ToList();

        [NotMapped]
        public List<EmailAddressWithFriendlyName> DeliveredEmailsReplyTo => DeliveredEmails.Where(x => x.Type == EmailAddressRecipientTypeEnum.ReplyTo).OrderBy(x => x.Index).Select(x => new EmailAddressWithFriendlyName() { EmailAddress = x.EmailAddress, FriendlyName = x.FriendlyName }).ToList();

        public virtual ICollection<TicketUserMessageAttachment> TicketUserMessageAttachments { get; set; }

        /// <summary>
        /// Optional third Ticket reference. Null when the message has no split ticket.
        /// </summary>
        [ForeignKey("SplitTicket")]
        public int? SplitTicketId { get; set; }

        public virtual Ticket SplitTicket { get; set; }
    }
}
