/*
 * Holds one working time span inside a calendar weekday, keyed by calendar, day of week and a
 * position index. Start and end are saved as four byte columns. Private From and Till helpers turn
 * those columns into TimeOfDay values, which the public unmapped Interval combines.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarWorkingInterval : EntityBase
    {
        /// <summary>
        /// CalendarId and DayOfWeek both point at CalendarWeekDay and together form a composite
        /// foreign key, matched to that entity's key by column order.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey("CalendarWeekDay")]
        public int CalendarId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("CalendarWeekDay")]
        public int DayOfWeek { get; set; }

        /// <summary>
        /// Index tells apart several spans on the same day. For example, 0 could be a morning span
        /// and 1 an afternoon span.
        /// </summary>
        [Key]
        [Column(Order = 2)]
        public int Index { get; set; }

        public virtual CalendarWeekDay CalendarWeekDay { get; set; }

        public byte FromHours { get; set; }

        public byte FromMinutes { get; set; }

        public byte TillHours { get; set; }

        public byte TillMinutes { get; set; }

        [NotMapped]
        private TimeOfDay From
        {
            get
            {
                return new TimeOfDay(FromHours, FromMinutes);
            }
            set
            {
                // The explicit byte cast means a value only round-trips unchanged if it fits in
                // 0..255.
                FromHours = (byte)value.Hours;
                FromMinutes = (byte)value.Minutes;
            }
        }

        [NotMapped]
        private TimeOfDay Till
        {
            get
            {
                return new TimeOfDay(TillHours, TillMinutes);
            }
            set
            {
                TillHours = (byte)value.Hours;
                TillMinutes = (byte)value.Minutes;
            }
        }

        [NotMapped]
        public Interval<TimeOfDay> Interval
        {
            get
            {
                // A new value is built from the columns on each read. For example, FromHours 8 and
                // FromMinutes 30 give a Start of 8:30. Setting Interval writes the four bytes
                // through From and Till.
                return Interval<TimeOfDay>.Create(From, Till);
            }
            set
            {
                From = value.Start;
                Till = value.End;
            }
        }
    }
}
