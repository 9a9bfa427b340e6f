namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a day of week of a calendar
    /// </summary>
    public class CalendarWeekDay : EntityBase
    {
        /// <summary>
        /// Gets or sets a calendar identifier
        /// </summary>
        [Key, Column(Order = 0), ForeignKey("Calendar")]
        public int CalendarId { get; set; }

        /// <summary>
        /// Gets or sets a day of week
        /// </summary>
        [Key, Column(Order = 1)]
        public int DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is working day.
        /// </summary>
        public bool WorkingDay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is 24 hours day.
        /// </summary>
        public bool AllDay { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a calendar instance.
        /// </summary>
        public virtual Calendar Calendar { get; set; }

        /// <summary>
        /// Gets or sets working intervals
        /// </summary>
        public virtual ICollection<CalendarWorkingInterval> CalendarWorkingIntervals { get; set; }

        #endregion
    }

}
