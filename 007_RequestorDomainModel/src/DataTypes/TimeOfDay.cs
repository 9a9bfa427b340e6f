/*
 * A wall-clock time of hours and minutes with no date. The property setters keep each instance
 * within 00:00 to 23:59. Ordering, equality and hashing all reduce a time to minutes since
 * midnight, so they agree with each other. TryParse builds a TimeOfDay from any string that
 * DateTime accepts.
 */
using System;

namespace Requestor.Domain.Model.DataTypes
{
    public class TimeOfDay : IComparable
    {
        private int hours;
        public int Hours
        {
            get
            {
                return hours;
            }
            set
            {
                // The setter rejects anything outside 0–23. Since the constructor assigns through
                // the properties, the same check guards construction too.
                if (value >= 0 && value < 24)
                {
                    hours = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Hours", "Hours must be greater or eaqual to 0 and less than 24.");
                }
            }
        }

        private int minutes;
        public int Minutes
        {
            get
            {
                return minutes;
            }
            set
            {
                if (value >= 0 && value < 60)
                {
                    minutes = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Minutes", "Minutes must be greater or eaqual to 0 and less than 60.");
                }
            }
        }

        public TimeOfDay(int hours, int minutes)
        {
            Hours = hours;
            Minutes = minutes;
        }

        /// <summary>
        /// obj must be a non-null TimeOfDay or the cast fails. For example, 09:30 becomes 570 and
        /// 10:05 becomes 605, so 09:30 compares as less.
        /// </summary>
        public int CompareTo(object obj)
        {
            var t = (TimeOfDay)obj;
            var a = Hours * 60 + Minutes;
            var b = t.Hours * 60 + t.Minutes;
            return a.CompareTo(b);
        }

        /// <summary>
        /// The date part and the seconds are dropped. For example, "14:45:30" yields 14:45. On
        /// failure, result stays null.
        /// </summary>
        public static Boolean TryParse(string s, out TimeOfDay result)
        {
            result = null;
            if (DateTime.TryParse(s, out DateTime t))
            {
                result = new TimeOfDay(t.Hour, t.Minute);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal. Otherwise equality is decided by
        /// comparing minutes.
        /// </summary>
        public static bool operator ==(TimeOfDay t1, TimeOfDay t2)
        {
            if (ReferenceEquals(t1, t2))
            {
                return true;
            }
            if (ReferenceEquals(t1, null) || ReferenceEquals(t2, null))
            {
                return false;
            }
            return t1.CompareTo(t2) == 0;
        }

        public static bool operator !=(TimeOfDay t1, TimeOfDay t2)
        {
            return !(t1 == t2);
        }

        public override bool Equals(object o)
        {
            // The exact type check means an instance of a derived type never equals a TimeOfDay.
            if (o == null || o.GetType() != typeof(TimeOfDay))
            {
                return false;
            }
            return this == (TimeOfDay)o;
        }

        /// <summary>
        /// The hash is the minute count, so times that compare equal always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Hours * 60 + Minutes;
        }

        /// <summary>
        /// These operators call CompareTo on the left operand, so both operands must be non-null.
        /// </summary>
        public static bool operator >(TimeOfDay t1, TimeOfDay t2)
        {
            return t1.CompareTo(t2) > 0;
        }

        public static bool operator >=(TimeOfDay t1, TimeOfDay t2)
        {
            return t1.CompareTo(t2) >= 0;
        }

        public static bool operator <(TimeOfDay t1, TimeOfDay t2)
        {
            return t1.CompareTo(t2) < 0;
        }

        public static bool operator <=(TimeOfDay t1, TimeOfDay t2)
        {
            return t1.CompareTo(t2) <= 0;
        }


        /// <summary>
        /// Each part is zero-padded, so 7:05 prints as "07:05".
        /// </summary>
        public override string ToString()
        {
            return $"{Hours:00}:{Minutes:00}";
        }
    }
}
