using System;

namespace LIS.Utils.DateTimes
{
    /// <summary>
    /// Граници, които се приемат от SQL, изключващи датите и времетата извън този интервал.
    /// </summary>
    public static class DateTimeSqlRange
    {
        /// <summary>
        /// Максимална дата и време: 9999-12-31 23:59:59
        /// </summary>
        public static DateTime MaxValue
        {
            get
            {
                // Each read builds a new value; the seconds stop at 59, so a time later in the
                // last second of 9999-12-31 is above this bound.
                return new DateTime(9999, 12, 31, 23, 59, 59);
            }
        }

        /// <summary>
        /// Минимална дата и време: 1753-01-01 00:00:00
        /// </summary>
        public static DateTime MinValue
        {
            get
            {
                // Dates before this are out of range for SQL datetime; each read returns a fresh
                // value.
                return new DateTime(1753, 1, 1, 0, 0, 0);
            }
        }
    }
}
