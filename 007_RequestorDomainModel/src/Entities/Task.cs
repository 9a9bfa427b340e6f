/*
 * Entity Framework entity for a task. A task may hang off a ticket, a category and a template set,
 * all through nullable keys. Creator and assignee are stored as varchar provider keys beside
 * denormalized full-name strings, together with due, notification, reminder and start times. Time
 * spent on the task is recorded as TaskTrackTimeRecord rows.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class Task : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// TicketId is nullable, so a task can exist without any ticket.
        /// </summary>
        [ForeignKey("Ticket")]
        public int? TicketId { get; set; }

        [Required, MaxLength(256)]
        public string Name { get; set; }
        public string Description { get; set; }
        public bool MarkComplete { get; set; }

        /// <summary>
        /// The creator key is required, while AssignedTo is optional. Both are varchar columns
        /// limited by AppLimit.MaxAdUserNameOrSidLength.
        /// </summary>
        [Required, MaxLength(AppLimit.MaxAdUserNameOrSidLength)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }
        /// <summary>
        /// The full names are plain columns, not looked up, so they keep whatever value was
        /// written.
        /// </summary>
        public string UserFullName { get; set; }

        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)]
        [Column(TypeName = "varchar")]
        public string AssignedTo { get; set; }
        public string AssignedToFullName { get; set; }

        public DateTime? DueUTC { get; set; }
        public TaskPriorityEnum TaskPriority { get; set; }

        [ForeignKey("TaskCategory")]
        public int? TaskCategoryId { get; set; }

        public virtual TaskCategory TaskCategory { get; set; }
        public bool Notification { get; set; }
        public DateTime? NotificationUTC { get; set; }

        /// <summary>
        /// ReminderEmailWasSent and ReminderDateUtc are separate columns, so the flag alone records
        /// whether the reminder went out.
        /// </summary>
        public bool ReminderEmailWasSent { get; set; }
        public DateTime? ReminderDateUtc { get; set; }

        /// <summary>
        /// CreatedUtc is a non-nullable DateTime, unlike the other times, so every row holds a
        /// value.
        /// </summary>
        public DateTime CreatedUtc { get; set; }

        [ForeignKey("TaskTemplateSet")]
        public int? TaskTemplateSetId { get; set; }
        public virtual TaskTemplateSet TaskTemplateSet { get; set; }


        public virtual Ticket Ticket { get; set; }
        public virtual ICollection<TaskTrackTimeRecord> TaskTrackTimeRecords { get; set; }

        public DateTime? StartDateUtc { get; set; }
    }
}
