/*
 * Entity recording one message send attempt: sender, recipients, subject, a success flag, optional
 * error text and status code, and optionally the SMTP server involved.
 */
namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SmtpLog : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Indexed, so queries that filter or sort the log by creation time can use it.
        /// </summary>
        [Index]
        public DateTime CreatedUtc { get; set; }

        [Required]
        public string From { get; set; }

        [Required]
        public string ToAddresses { get; set; }

        [Required, MaxLength(AppLimit.MaxTitleLength)]
        public string Subject { get; set; }

        public bool Sent { get; set; }

        public string Error { get; set; }

        public int? SmtpStatusCode { get; set; }

        /// <summary>
        /// Nullable, so a log row may have no linked SmtpServer.
        /// </summary>
        [ForeignKey("SmtpServer")]
        public int? SmtpServerId { get; set; }
        public virtual SmtpServer SmtpServer { get; set; }
    }
}
