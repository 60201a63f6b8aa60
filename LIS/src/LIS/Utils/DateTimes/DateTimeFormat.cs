/*
 * Shared format strings for showing dates and times in US month-first order with a 12-hour clock.
 */
namespace LIS.Utils.DateTimes
{
    public static class DateTimeFormat
    {
        public const string DisplayDateFormat = "MM/dd/yyyy";

        /// <summary>
        /// "hh" gives hours 01 to 12 and "tt" the AM/PM mark, so 14:05 prints as "02:05 PM".
        /// </summary>
        public const string DisplaySecondsTimeFormat = "hh:mm tt";

        public const string DisplayWithSecondsTimeFormat = "hh:mm:ss tt";

        public const string TwelveHoursDisplayDateTimeFormat = "MM/dd/yyyy hh:mm tt";

        public const string TwelveHoursAndSecondsDisplayDateTimeFormat = "MM/dd/yyyy hh:mm:ss tt";
    }
}
