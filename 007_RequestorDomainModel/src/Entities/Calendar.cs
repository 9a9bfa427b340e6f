namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a Calendar Type
    /// </summary>
    public class Calendar : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the Calendar
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a calendar's name in multi-language form
        /// </summary>
        [Required, MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a calendar's description in multi-language form
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a color
        /// </summary>
        [Required, MaxLength(32)]
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets a calendar's Time Zone (timeZoneInfo's ID)
        /// </summary>
        [Required, MaxLength(256)]
        public string TimeZoneValue { get; set; }

        #region prorperties

        /// <summary>
        /// Gets or sets a calendar's Time Zone (used TimeZoneValue)
        /// </summary>
        [NotMapped]
        public System.TimeZoneInfo TimeZone
        {
            // Resolves the stored id on every read, so each get returns a lookup of TimeZoneValue
            // rather than a cached instance. An id not known to the machine throws
            // TimeZoneNotFoundException, and a null TimeZoneValue throws ArgumentNullException, so
            // both Required and a valid system id matter here.
            get { return System.TimeZoneInfo.FindSystemTimeZoneById(this.TimeZoneValue); }
            // Only the Id is persisted; assigning null throws a NullReferenceException instead of
            // clearing the value.
            set { this.TimeZoneValue = value.Id; }
        }

        #endregion

        #region navigation properties

        /// <summary>
        /// Gets or sets calendarWeekDays
        /// </summary>
        public virtual ICollection<CalendarWeekDay> CalendarWeekDays { get; set; }

        /// <summary>
        /// Gets or sets a list of CalendarHolidays
        /// </summary>
        public virtual ICollection<CalendarHoliday> CalendarHolidays { get; set; }

        /// <summary>
        /// Gets or sets a list of SlaGoals
        /// </summary>
        public virtual ICollection<SlaGoal> SlaGoals { get; set; }

        /// <summary>
        /// Gets or sets a list of ChatProfiles
        /// </summary>
        public virtual ICollection<ChatProfile> ChatProfiles { get; set; }

        #endregion
    }
}
