namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Requestor.Domain.Model.Attributes;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// Represents a Calendar Scheduler
    /// </summary>
    public class CalendarScheduler : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the CalendarScheduler
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a CalendarScheduler's name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a CalendarScheduler's description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a origin user key
        /// </summary>
        [Column(TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to share for all operators or not
        /// </summary>
        public bool Share { get; set; }

        /// <summary>
        /// Flags whether the scheduler may be exported online; the lookup for that export goes
        /// through UniqueId.
        /// </summary>
        public bool EnableOnlineExport { get; set; }

        /// <summary>
        /// Indexed and limited to 15 characters; CaseSensitive marks the column so ids differing
        /// only in letter case stay distinct, which a lookup by this value relies on. The index
        /// does not make the value unique.
        /// </summary>
        [Index, MaxLength(15), CaseSensitive]
        public string UniqueId { get; set; }

        /// <summary>
        /// Nullable, so a scheduler may carry no share type at all, independent of the Share flag.
        /// </summary>
        public CalendarSchedulerShareTypeEnum? ShareType { get; set; }

        /// <summary>
        /// Lets users the scheduler is shared with add their own events.
        /// </summary>
        public bool OthersCanAddNewEvent { get; set; }

        /// <summary>
        /// Lets users the scheduler is shared with edit every event, not only their own.
        /// </summary>
        public bool OthersCanEditAllEvents { get; set; }

        /// <summary>
        /// Optional display color, capped at 32 characters like Calendar.Color.
        /// </summary>
        [MaxLength(32)]
        public string Color { get; set; }

        #region navigation properties
        /// <summary>
        /// Gets or sets a list of operator groups with whom the CalendarScheduler is shared 
        /// </summary>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        /// <summary>
        /// Gets or sets a list of CalendarSchedulerUsers with whom the CalendarScheduler is shared
        /// </summary>
        public virtual ICollection<CalendarSchedulerUser> CalendarSchedulerUsers { get; set; }

        /// <summary>
        /// Gets or sets a list of Events
        /// </summary>
        public virtual ICollection<CalendarSchedulerEvent> Events { get; set; }
        #endregion
    }

}
