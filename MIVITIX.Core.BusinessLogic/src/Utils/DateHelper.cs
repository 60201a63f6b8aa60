/*
 * Formats dates, computes ages, and builds hour and minute labels and relative-time text. The
 * string age methods both call the tuple overload, which uses the private AddMonths to step back
 * month by month. Ages and relative times are measured against the local clock.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class DateHelper
    {
        /// <summary>
        /// Converts to local time before formatting; a value of unspecified kind is treated as UTC
        /// by ToLocalTime. Null gives an empty string.
        /// </summary>
        public static string ToFormattedString(this DateTime? date, string format = "MM/dd/yyyy")
        {
            return date?.ToLocalTime().ToString(format) ?? string.Empty;
        }

        /// <summary>
        /// Unlike ToFormattedString, this applies no time-zone conversion.
        /// </summary>
        public static string ToShortDate(this DateTime? date)
        {
            return date?.ToString("MM/dd/yyyy") ?? string.Empty;
        }

        /// <summary>
        /// Returns only the largest non-zero unit, for example "2 y", then "3 m", then "5 d"; a
        /// future birth date gives "0 d".
        /// </summary>
        public static string CalculateAge(DateTime? BirthDate)
        {
            if (BirthDate == null)
            {
                return null;
            }

            var age = CalculateAge(BirthDate.Value);

            if (age.Item1 != 0)
            {
                return age.Item1 + " y";
            }

            if (age.Item2 != 0)
            {
                return age.Item2 + " m";
            }

            return age.Item3 + " d";
        }

        /// <summary>
        /// Uses the same unit choice as the short form, but in words with a singular or plural
        /// ending, for example "1 month old".
        /// </summary>
        public static string LongCalculateAge(DateTime? BirthDate)
        {
            if (BirthDate == null)
            {
                return null;
            }

            var age = CalculateAge(BirthDate.Value);

            if (age.Item1 != 0)
            {
                return age.Item1 + (age.Item1 == 1 ? " year old" : " years old");
            }

            if (age.Item2 != 0)
            {
                return age.Item2 + (age.Item2 == 1 ? " month old" : " months old");
            }

            return age.Item3 + (age.Item3 == 1 ? " day old" : " days old");
        }

        /// <summary>
        /// Returns (years, months, days) up to today's local date. Months and days are filled in
        /// only when the age is under one year; for anyone aged a year or more they stay 0.
        /// </summary>
        public static Tuple<int, int, int> CalculateAge(DateTime BirthDate)
        {
            var maxdate = DateTime.Now.Date;
            if (BirthDate > maxdate)
            {
                return new Tuple<int, int, int>(0, 0, 0);
            }

            var years = maxdate.Year - BirthDate.Year;

            // The year count drops by one while this year's birthday has not yet arrived.
            if (maxdate.Month < BirthDate.Month || (maxdate.Month == BirthDate.Month && maxdate.Day < BirthDate.Day))
            {
                --years;
            }

            var months = 0;
            var days = 0;

            if (years == 0)
            {
                var temDate = maxdate;
                // Each pass steps one month back from today and counts it only while the birth
                // date is still on or before it. For a birth date of Jan 10 and today Mar 15, this
                // counts Feb 15 and Jan 15, giving 2 months and then 5 days.
                while (BirthDate.Date < temDate)
                {
                    temDate = AddMonths(temDate, -1);
                    if (BirthDate.Date <= temDate)
                    {
                        months++;
                        maxdate = AddMonths(maxdate, -1);
                    }
                }


                // Day difference between the last counted month boundary and the birth date.
                days = (maxdate - BirthDate.Date).Days;
            }

            return new Tuple<int, int, int>(years, months, days);
        }

        /// <summary>
        /// A date on the last day of its month stays on the last day, so Feb 28 2023 minus one
        /// month is Jan 31 rather than Jan 28; other dates use the normal AddMonths clamping.
        /// </summary>
        private static DateTime AddMonths(DateTime dt, int increment)
        {
            if (dt.Day == DateTime.DaysInMonth(dt.Year, dt.Month))
            {
                dt = dt.AddMonths(increment);
                return new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
            }

            return dt.AddMonths(increment);
        }

        /// <summary>
        /// Index i holds the label for hour i + 1, so index 0 is "01 AM", index 11 is "12 PM",
        /// index 12 is "01 PM" and index 23, midnight, is "12 AM".
        /// </summary>
        public static string[] GetHours()
        {
            var hourTime = new string[24];

            for (var i = 1; i <= 24; i++)
            {
                if (i < 10)
                {
                    hourTime[i - 1] = string.Format("0{0} AM", i);
                }

                if (i > 9 && i < 12)
                {
                    hourTime[i - 1] = string.Format("{0} AM", i);
                }

                if (i == 12)
                {
                    hourTime[i - 1] = "12 PM";
                }

                if (i > 12 && i < 22)
                {
                    hourTime[i - 1] = string.Format("0{0} PM", i - 12);
                }

                if (i > 21 && i < 24)
                {
                    hourTime[i - 1] = string.Format("{0} PM", i - 12);
                }

                if (i == 24)
                {
                    hourTime[i - 1] = "12 AM";
                }
            }

            return hourTime;
        }
        public static string[] GetMinutes()
        {
            // The first four entries are the quarter hours, followed by "01" to "59" at indexes 4
            // to 62.
            var minutes = new string[64];
            minutes[0] = "00";
            minutes[1] = "15";
            minutes[2] = "30";
            minutes[3] = "45";
            for (var i = 1; i < 60; i++)
            {
                if (i < 10)
                {
                    minutes[i + 3] = "0" + i;
                }
                else
                {
                    minutes[i + 3] = i.ToString();
                }
            }


            return minutes;
        }
        /// <summary>
        /// Maps a 24-hour value to a zero-padded 12-hour label, for example 0 to "12 AM", 9 to "09
        /// AM" and 15 to "03 PM".
        /// </summary>
        public static string GetFormattedHour(int hour)
        {
            if (hour != 0 && hour < 12)
            {
                // Covers 1 to 11; 0 is handled by the hour == 0 branch below.
                return string.Format("{0}{1} AM", hour < 10 ? "0" : "", hour);
            }

            if (hour == 12)
            {
                return "12 PM";
            }

            if (hour > 12)
            {
                return string.Format("{0}{1} PM", hour - 12 < 10 ? "0" : "", hour - 12);
            }

            if (hour == 0)
            {
                return "12 AM";
            }

            return "00 AM";
        }

        /// <summary>
        /// Measures time elapsed up to the local now and reports only the largest unit, using
        /// 30-day months and 365-day years with integer division, so 400 days gives "1 year ago"
        /// and 95 days gives "3 months ago". A future time, or a gap of less than one second,
        /// returns an empty string.
        /// </summary>
        public static string RoundBack(DateTime dateTime)
        {
            var diffDate = DateTime.Now - dateTime;

            if (diffDate.Days >= 365)
            {
                var result = diffDate.Days / 365;
                return $"{result} {(result > 1 ? "years" : "year")} ago";
            }

            if (diffDate.Days >= 30)
            {
                var result = diffDate.Days / 30;
                return $"{result} {(result > 1 ? "months" : "month")} ago";
            }

            if (diffDate.Days >= 1)
            {
                var result = diffDate.Days;
                return $"{result} {(result > 1 ? "days" : "day")} ago";
            }

            // The Hours and Minutes values are time-of-day components, which is correct here
            // because Days is already known to be 0.
            if (diffDate.Hours >= 1)
            {
                var result = diffDate.Hours;
                return $"{result} {(result > 1 ? "hours" : "hour")} ago";
            }

            if (diffDate.Minutes >= 1)
            {
                var result = diffDate.Minutes;
                return $"{result} {(result > 1 ? "minutes" : "minute")} ago";
            }

            if (diffDate.Seconds >= 1)
                return "seconds ago";
            return string.Empty;
        }
    }
}
