/*
 * Stores a named holiday range for one calendar. Its start and end are kept in two indexed date
 * columns and exposed together as an unmapped Interval.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarHoliday : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("Calendar")]
        public int CalendarId { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        [Index]
        public DateTime FromDate { get; set; }

        [Index]
        public DateTime UntilDate { get; set; }

        /// <summary>
        /// Interval is built again from FromDate and UntilDate on each read, and the setter copies
        /// Start and End back, so only the two columns are saved to the database.
        /// </summary>
        [NotMapped]
        public Interval<DateTime> Interval
        {
            get
            {
                return Interval<DateTime>.Create(FromDate, UntilDate);
            }
            set
            {
                FromDate = value.Start;
                UntilDate = value.End;
            }
        }

        public virtual Calendar Calendar { get; set; }
    }
}
