/*
 * Defines the EF entity for one logged mailbox event, holding a UTC time, a message, a type and
 * the owning mailbox.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceMailboxEvent : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Indexed so filtering or ordering events by time can use the index.
        /// </summary>
        [Index]
        public DateTime CreatedUTC { get; set; }

        public string Message { get; set; }

        [ForeignKey("ServiceMailbox")]
        public int ServiceMailboxId { get; set; }
        public virtual ServiceMailbox ServiceMailbox { get; set; }

        public ServiceMailboxEventTypeEnum ServiceMailboxEventType { get; set; }
    }
}
