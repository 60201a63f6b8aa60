/*
 * Classifies a RecurrenceValues by the first character of its series info string: T is minutely, H
 * hourly, D daily, W weekly and M monthly.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers
{
    using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

    public static class RecurrenceExtensions
    {
        public static bool IsMinutely(this RecurrenceValues values)
        {
            return values.SeriesInfo.StartsWith("T");
        }

        public static bool IsHourly(this RecurrenceValues values)
        {
            return values.SeriesInfo.StartsWith("H");
        }

        public static bool IsDaily(this RecurrenceValues values)
        {
            return values.SeriesInfo.StartsWith("D");
        }

        public static bool IsWeekly(this RecurrenceValues values)
        {
            return values.SeriesInfo.StartsWith("W");
        }

        public static bool IsMonthly(this RecurrenceValues values)
        {
            return values.SeriesInfo.StartsWith("M");
        }

        public static string GetRecurrenceTypeDescription(this RecurrenceValues values)
        {
            // The RecurrenceValues constructor rejects null or empty series info, so a first
            // character exists to read here. Any letter other than the five below gives the empty
            // string.
            switch (values.SeriesInfo[0])
            {
                case 'T':
                    return "MINUTELY";
                case 'H':
                    return "HOURLY";
                case 'D':
                    return "DAILY";
                case 'W':
                    return "WEEKLY";
                case 'M':
                    return "MONTHLY";
                default:
                    return "";
            }
        }
    }
}
