namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// Represents a CalendarSchedulerEvent Type
    /// </summary>
    public abstract class CalendarSchedulerEvent : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the CalendarSchedulerEvent
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a event creator user key
        /// </summary>
        [Column(TypeName = "varchar"), MaxLength(184)]
        public string CreatorProviderKey { get; set; }

        /// <summary>
        /// Gets or sets a event creator full name
        /// </summary>
        public string CreatorFullName { get; set; }

        /// <summary>
        /// Gets or sets a event title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a event description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a event date add in UTC
        /// </summary>
        public DateTime DateAddUTC { get; set; }

        /// <summary>
        /// Gets or sets a event date from in UTC
        /// </summary>
        public DateTime DateFromUTC { get; set; }

        /// <summary>
        /// Gets or sets a event date to in UTC
        /// </summary>
        public DateTime DateToUTC { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the a event is for the all day or not
        /// </summary>
        public bool AllDay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the notification for the reminder set to every maintainer should be send or not
        /// </summary>
        public bool SendReminderForEveryone { get; set; }

        /// <summary>
        /// Gets or sets a calendar scheduler event type
        /// </summary>
        public CalendarSchedulerEventTypeEnum Type { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the CalendarScheduler
        /// </summary>
        [ForeignKey(nameof(Calendar))]
        public int CalendarSchedulerId { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the CalendarCategory
        /// </summary>
        [ForeignKey(nameof(CalendarCategory))]
        public int? CalendarCategoryId { get; set; }

        /// <summary>
        /// Indexed and limited to 50 characters; unlike CalendarScheduler.UniqueId it carries no
        /// CaseSensitive mark, so matching follows the column's default collation. The index does
        /// not enforce uniqueness.
        /// </summary>
        [Index, MaxLength(50)]
        public string UniqueId { get; set; }

        #region navigation properties
        /// <summary>
        /// Gets or sets a calendar
        /// </summary>
        public virtual CalendarScheduler Calendar { get; set; }

        /// <summary>
        /// Gets or sets a calendar category
        /// </summary>
        public virtual CalendarCategory CalendarCategory { get; set; }

        /// <summary>
        /// Gets or sets a list of reminders
        /// </summary>
        public virtual ICollection<CalendarSchedulerEventReminder> Reminders { get; set; }
        #endregion
    }

}
