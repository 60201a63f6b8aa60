using System.Linq;
using MIVITIX.LIS.Scheduling.Hangfire.Enums;

namespace MIVITIX.LIS.Scheduling.Hangfire
{
    /// <summary>
    /// Cron expressions (minute hour day-of-month month day-of-week) for the schedules the program offers.
    /// </summary>
    public static class CronExpression
    {
        /// <summary>Every interval minutes.</summary>
        public static string Minutely(int interval) => $"*/{interval} * * * *";

        /// <summary>Every interval hours, on the hour.</summary>
        public static string Hourly(int interval) => $"0 */{interval} * * *";

        /// <summary>Every interval days, at midnight.</summary>
        public static string Daily(int interval) => $"0 0 */{interval} * *";

        /// <summary>At midnight on the days given.</summary>
        public static string Weekly(DayOfWeek days) => $"0 0 * * {Days((int)days, 7, 0)}";

        /// <summary>At midnight on the days given, every interval months.</summary>
        public static string Monthly(int interval, DayOfMonth days) => $"0 0 {Days((int)days, 31, 1)} */{interval} *";

        /// <summary>
        /// The numbers of the flags set, counted from first ("0,3,5"); "*" when none is.
        /// </summary>
        private static string Days(int flags, int count, int first)
        {
            var days = Enumerable.Range(0, count).Where(i => (flags & (1 << i)) != 0).Select(i => (i + first).ToString()).ToList();
            return days.Count == 0 ? "*" : string.Join(",", days);
        }
    }
}
