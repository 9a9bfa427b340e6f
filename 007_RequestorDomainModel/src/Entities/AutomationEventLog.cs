/*
 * Stores the outcome of one automation-event run as a database row: the action taken, the optional
 * event source, and plain-text copies of the values involved, such as subject, email, tag,
 * service, solver, priority and category names. Every foreign key here is nullable. A row can
 * therefore point at any subset of event, ticket, custom form, user, customer and time record.
 * Error and ErrorMessage record a failed run, and Response keeps the raw reply text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class AutomationEventLog : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public AutomationEventActionEnum Action { get; set; }

        /// <summary>
        /// Nullable, so a log row can exist without a recorded event source.
        /// </summary>
        public AutomationEventSourceEnum? EventSource { get; set; }

        [MaxLength(256)]
        public string Note { get; set; }

        [MaxLength(256)]
        public string Subject { get; set; }

        [MaxLength(256)]
        public string Email { get; set; }

        [MaxLength(120)]
        public string TagName { get; set; }

        /// <summary>
        /// The name columns are text with no foreign key, so a later rename or delete of the named
        /// record leaves the logged text as it was.
        /// </summary>
        [MaxLength(256)]
        public string ServiceName { get; set; }

        [MaxLength(256)]
        public string SolverFullName { get; set; }

        public PriorityTypeEnum? PriorityTypeEnum { get; set; }

        [MaxLength(256)]
        public string PriorityImpactName { get; set; }

        [MaxLength(256)]
        public string PriorityUrgencyName { get; set; }

        [MaxLength(256)]
        public string PriorityValueName { get; set; }

        [MaxLength(256)]
        public string CategoryItemName { get; set; }

        [MaxLength(256)]
        public string CategoryName { get; set; }

        public TicketTypeEnum? TicketType { get; set; }

        [ForeignKey(nameof(AutomationEvent))]
        public int? AutomationEventId { get; set; }

        public virtual AutomationEvent AutomationEvent { get; set; }

        [ForeignKey(nameof(Ticket))]
        public int? TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        [ForeignKey(nameof(CustomForm))]
        public int? CustomFormId { get; set; }

        public virtual CustomForm CustomForm { get; set; }

        public string Response { get; set; }

        /// <summary>
        /// Nullable bool with three states: true, false, or not recorded.
        /// </summary>
        public bool? Set { get; set; }

        public bool Error { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Indexed so that queries filtering or sorting logs by creation time can use the index.
        /// </summary>
        [Index]
        public DateTime CreatedUtc { get; set; }

        [MaxLength(256)]
        public string ObjectName { get; set; }

        /// <summary>
        /// The user is referenced by a varchar(184) provider key, not an int id, so this column's
        /// type and length must match User's key.
        /// </summary>
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [ForeignKey(nameof(User))]
        public string UserProviderKey { get; set; }

        public virtual User User { get; set; }

        [ForeignKey(nameof(Customer))]
        public int? CustomerId { get; set; }

        public virtual Customer Customer { get; set; }

        [ForeignKey(nameof(TrackTimeRecord))]
        public int? TrackTimeRecordId { get; set; }

        public virtual TrackTimeRecord TrackTimeRecord { get; set; }
    }
}
