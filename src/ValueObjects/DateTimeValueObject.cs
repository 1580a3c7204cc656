/*
 * Exposes the parts of a wrapped DateTime as read-only properties, each reading the matching
 * member of Value; equality, ordering and formatting come from the base classes. Since DateTime is
 * a struct, Value can't be null and none of these getters fails on a missing value.
 */
using System;

namespace nBaclava
{
    /// <summary>
    /// Wraps a DateTime and hands out its parts.
    /// </summary>
    /// <typeparam name="TSelf">The subclass itself.</typeparam>
    public abstract class DateTimeValueObject<TSelf> : PrimitiveStructValueObject<DateTime, TSelf>
        where TSelf : DateTimeValueObject<TSelf>
    {
        /// <summary>
        /// Unlike the Guid and string wrappers, the subclass chooses freezing and validity;
        /// Birthday passes AllowToBeFrozen and EnforceValidity.
        /// </summary>
        protected DateTimeValueObject(DateTime value, FreezingBehaviour freezingBehaviour, ValidityBehaviour validityBehaviour)
            : base(value, freezingBehaviour, validityBehaviour)
        {
        }

        public DateTime Date
        {
            // Keeps the Kind and zeroes the time of day: 10 Dec 1815 14:30 gives 10 Dec 1815
            // 00:00.
            get { return Value.Date; }
        }

        public int Day
        {
            get { return Value.Day; }
        }

        public DayOfWeek DayOfWeek
        {
            get { return Value.DayOfWeek; }
        }

        public int DayOfYear
        {
            get { return Value.DayOfYear; }
        }

        public int Hour
        {
            get { return Value.Hour; }
        }

        public DateTimeKind Kind
        {
            get { return Value.Kind; }
        }

        public int Millisecond
        {
            get { return Value.Millisecond; }
        }

        public int Minute
        {
            get { return Value.Minute; }
        }

        public int Month
        {
            get { return Value.Month; }
        }

        public int Second
        {
            get { return Value.Second; }
        }

        public long Ticks
        {
            get { return Value.Ticks; }
        }

        public TimeSpan TimeOfDay
        {
            get { return Value.TimeOfDay; }
        }

        public int Year
        {
            get { return Value.Year; }
        }
    }
}
