using System;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A range of ordered values (times of day, dates) from Start to End.
    /// </summary>
    public class Interval<T> where T : IComparable
    {
        public T Start { get; private set; }

        public T End { get; private set; }

        private Interval(T start, T end)
        {
            Start = start;
            End = end;
        }

        public static Interval<T> Create(T start, T end)
        {
            return new Interval<T>(start, end);
        }

        /// <summary>
        /// True when the value lies in the interval: Start included, End excluded.
        /// </summary>
        public bool IsInRange(T value)
        {
            return Start.CompareTo(value) <= 0 && End.CompareTo(value) > 0;
        }
    }
}
