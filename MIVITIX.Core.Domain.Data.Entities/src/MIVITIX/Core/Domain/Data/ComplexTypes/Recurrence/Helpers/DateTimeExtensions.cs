namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Calendar steps the recurrence enumerators take: the first and last seven days of a month,
    /// the n-th weekday or weekend day from a date, and the Saturdays around a date (a working week
    /// runs from Monday 00:00 to Saturday 00:00).
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Days 1 to 7 of the month, in order.
        /// </summary>
        public static IEnumerable<DateTime> GetFirstWeek(this int year, int month)
        {
            var first = new DateTime(year, month, 1);
            return Enumerable.Range(0, 7).Select(i => first.AddDays(i));
        }

        /// <summary>
        /// The last seven days of the month, in order; the last one is the month's last day.
        /// </summary>
        public static IEnumerable<DateTime> GetLastWeek(this int year, int month)
        {
            var last = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            return Enumerable.Range(0, 7).Select(i => last.AddDays(i - 6));
        }

        /// <summary>
        /// The first weekday (Monday to Friday) on or after <paramref name="date"/>, moved on by
        /// <paramref name="index"/> more weekdays.
        /// </summary>
        public static DateTime GetNextWeekday(this DateTime date, int index)
        {
            return Step(date, 1, index, IsWeekday);
        }

        /// <summary>
        /// The first Saturday or Sunday on or after <paramref name="date"/>, moved on by
        /// <paramref name="index"/> more weekend days.
        /// </summary>
        public static DateTime GetNextWeekendDay(this DateTime date, int index)
        {
            return Step(date, 1, index, d => !IsWeekday(d));
        }

        /// <summary>
        /// The last weekday on or before <paramref name="date"/>, moved back by
        /// <paramref name="index"/> more weekdays.
        /// </summary>
        public static DateTime GetPreviousWeekday(this DateTime date, int index)
        {
            return Step(date, -1, index, IsWeekday);
        }

        /// <summary>
        /// The last Saturday or Sunday on or before <paramref name="date"/>, moved back by
        /// <paramref name="index"/> more weekend days.
        /// </summary>
        public static DateTime GetPreviousWeekendDay(this DateTime date, int index)
        {
            return Step(date, -1, index, d => !IsWeekday(d));
        }

        /// <summary>
        /// 00:00 of the first Saturday after the day of <paramref name="date"/>.
        /// </summary>
        public static DateTime GetNextSaturday(this DateTime date)
        {
            var days = ((int)DayOfWeek.Saturday - (int)date.DayOfWeek + 7) % 7;
            return date.Date.AddDays(days == 0 ? 7 : days);
        }

        /// <summary>
        /// 00:00 of the Saturday on or before the day of <paramref name="date"/>.
        /// </summary>
        public static DateTime GetPreviousSaturday(this DateTime date)
        {
            var days = ((int)date.DayOfWeek - (int)DayOfWeek.Saturday + 7) % 7;
            return date.Date.AddDays(-days);
        }

        private static bool IsWeekday(DateTime date)
        {
            return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday;
        }

        private static DateTime Step(DateTime date, int direction, int index, Func<DateTime, bool> match)
        {
            while (!match(date))
                date = date.AddDays(direction);
            for (var i = 0; i < index; i++)
            {
                date = date.AddDays(direction);
                while (!match(date))
                    date = date.AddDays(direction);
            }
            return date;
        }
    }
}
