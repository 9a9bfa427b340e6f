/*
 * Represents one outgoing email in the EmailQueue table, with its recipients, content, sender and
 * send status. Fields hold the last error text and SMTP status code. Optional keys tie the mail to
 * a ticket user message and to an SMTP server.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    [Table("EmailQueue")]
    public class EmailQueueItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public DateTime CreatedUTC { get; set; }

        [Required]
        public string EmailsTo { get; set; }

        [MaxLength(256)]
        public string ToFriendlyName { get; set; }

        /// <summary>
        /// Cc and Bcc are optional, unlike EmailsTo, which is required.
        /// </summary>
        public string EmailsToCc { get; set; }
        public string EmailsToBcc { get; set; }


        [Required, MaxLength(256)]
        public string Subject { get; set; }

        public string Body { get; set; }
        public bool Html { get; set; }

        /// <summary>
        /// If true program must not start sending this email in background job.
        /// Itis starting by websocket application.
        /// </summary>
        public bool JustSending { get; set; }
        public DateTime? LastSendingUTC { get; set; }

        /// <summary>
        /// 254 matches the longest valid email address, while friendly names allow 256.
        /// </summary>
        [MaxLength(254)]
        public string FromAddress { get; set; }
        [MaxLength(256)]
        public string FromFriendlyName { get; set; }

        [ForeignKey("TicketUserMessage")]
        public int? TicketUserMessageId { get; set; }
        public virtual TicketUserMessage TicketUserMessage { get; set; }

        /// <summary>
        /// Capped at 256 characters, so longer error text fails length validation unless it is cut
        /// before saving.
        /// </summary>
        [MaxLength(256)]
        public string LastErrorMessage { get; set; }

        public int? LastErrorSmtpStatusCode { get; set; }

        [ForeignKey("SmtpServer")]
        public int? SmtpServerId { get; set; }
        public virtual SmtpServer SmtpServer { get; set; }
    }
}
