/*
 * Metadata for a file attached to a ticket user message: name, content type, size, embedded flag,
 * content id and image flag. Each row is keyed by a Guid and must belong to exactly one
 * TicketUserMessage.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketUserMessageAttachment : EntityBase
    {
        [Key]
        public Guid FileNameGuid { get; set; }

        [ForeignKey("TicketUserMessage")]
        public int TicketUserMessageId { get; set; }

        [Required]
        [MaxLength(256)]
        public string FileName { get; set; }

        [Required]
        [MaxLength(256)]
        public string ContentType { get; set; }

        /// <summary>
        /// Held as int, so the largest length it can record is int.MaxValue bytes, roughly 2 GB.
        /// </summary>
        public int ContentLength { get; set; }

        public bool Embedded { get; set; }

        [MaxLength(256)]
        public string ContentId { get; set; }

        public bool IsImage { get; set; }

        /// <summary>
        /// FK do TicketUserMessage
        /// </summary>
        [Required]
        public virtual TicketUserMessage TicketUserMessage { get; set; }        
    }
}
