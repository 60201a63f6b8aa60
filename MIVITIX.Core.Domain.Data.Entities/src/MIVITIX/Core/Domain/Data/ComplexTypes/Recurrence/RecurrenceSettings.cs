using System;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence
{
    /// <summary>
    /// Start and end of a schedule; each subclass's GetValues adds the pattern and returns the
    /// recurrence (its SeriesInfo and its enumerator).
    /// </summary>
    public abstract class RecurrenceSettings
    {
        public DateTime StartDate { get; private set; }

        public DateTime? EndDate { get; private set; }

        public int? NumberOfOccurrences { get; private set; }

        public EndDateType EndDateType { get; private set; }

        /// <summary>
        /// A schedule without end.
        /// </summary>
        protected RecurrenceSettings(DateTime startDate)
        {
            StartDate = startDate;
            EndDateType = EndDateType.NoEndDate;
        }

        /// <summary>
        /// A schedule that ends on <paramref name="endDate"/>.
        /// </summary>
        protected RecurrenceSettings(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
            EndDateType = EndDateType.SpecificDate;
        }

        /// <summary>
        /// A schedule that ends after <paramref name="numberOfOccurrences"/> occurrences.
        /// </summary>
        protected RecurrenceSettings(DateTime startDate, int numberOfOccurrences)
        {
            StartDate = startDate;
            NumberOfOccurrences = numberOfOccurrences;
            EndDateType = EndDateType.NumberOfOccurrences;
        }

        /// <summary>
        /// Builds the recurrence of this start and end with the given pattern.
        /// </summary>
        protected RecurrenceValues GetValues(RecurrenceInfo pattern)
        {
            pattern.StartDate = StartDate;
            pattern.EndDateType = EndDateType;
            pattern.EndDate = EndDate;
            pattern.NumberOfOccurrences = NumberOfOccurrences;
            return RecurrenceHelper.GetRecurrenceValues(RecurrenceHelper.GetSeriesInfo(pattern));
        }
    }

    public class MinutelyRecurrenceSettings : RecurrenceSettings
    {
        public MinutelyRecurrenceSettings(DateTime startDate) : base(startDate) { }
        public MinutelyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }
        public MinutelyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }

        public RecurrenceValues GetValues(int regenEveryXMinutes, MinutelyRegenType regenType = MinutelyRegenType.OnEveryXMinutes)
        {
            return GetValues(new RecurrenceInfo
            {
                RecurrenceType = RecurrenceType.Minutely,
                MinutelyRegenType = regenType,
                MinutelyRegenEveryXMinutes = regenEveryXMinutes
            });
        }
    }

    public class HourlyRecurrenceSettings : RecurrenceSettings
    {
        public HourlyRecurrenceSettings(DateTime startDate) : base(startDate) { }
        public HourlyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }
        public HourlyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }

        public RecurrenceValues GetValues(int regenEveryXHours, HourlyRegenType regenType = HourlyRegenType.OnEveryXHours)
        {
            return GetValues(new RecurrenceInfo
            {
                RecurrenceType = RecurrenceType.Hourly,
                HourlyRegenType = regenType,
                HourlyRegenEveryXHours = regenEveryXHours
            });
        }
    }

    public class DailyRecurrenceSettings : RecurrenceSettings
    {
        public DailyRecurrenceSettings(DateTime startDate) : base(startDate) { }
        public DailyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }
        public DailyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }

        public RecurrenceValues GetValues(int regenEveryXDays, DailyRegenType regenType = DailyRegenType.OnEveryXDays)
        {
            return GetValues(new RecurrenceInfo
            {
                RecurrenceType = RecurrenceType.Daily,
                DailyRegenType = regenType,
                DailyRegenEveryXDays = regenEveryXDays
            });
        }
    }

    public class WeeklyRecurrenceSettings : RecurrenceSettings
    {
        public WeeklyRecurrenceSettings(DateTime startDate) : base(startDate) { }
        public WeeklyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }
        public WeeklyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }

        public RecurrenceValues GetValues(int regenEveryXWeeks, SelectedDayOfWeekValues selectedDays)
        {
            return GetValues(new RecurrenceInfo
            {
                RecurrenceType = RecurrenceType.Weekly,
                WeeklyRegenType = WeeklyRegenType.OnEveryXWeeks,
                WeeklyRegenEveryXWeeks = regenEveryXWeeks,
                WeeklySelectedDays = selectedDays
            });
        }
    }

    public class MonthlyRecurrenceSettings : RecurrenceSettings
    {
        public MonthlyRecurrenceSettings(DateTime startDate) : base(startDate) { }
        public MonthlyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }
        public MonthlyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }

        /// <summary>
        /// On an ordinal day of every <paramref name="regenEveryXMonths"/> months, e.g. the last Friday.
        /// </summary>
        public RecurrenceValues GetValues(MonthlySpecificDatePartOne partOne, MonthlySpecificDatePartTwo partTwo, int regenEveryXMonths)
        {
            return GetValues(new RecurrenceInfo
            {
                RecurrenceType = RecurrenceType.Monthly,
                MonthlyRegenType = MonthlyRegenType.OnCustomDateFormat,
                MonthlySpecificDatePartOne = partOne,
                MonthlySpecificDatePartTwo = partTwo,
                MonthlyRegenEveryXMonths = regenEveryXMonths
            });
        }

        /// <summary>
        /// On the selected days of every <paramref name="regenEveryXMonths"/> months.
        /// </summary>
        public RecurrenceValues GetValues(SelectedDayOfMonthValues selectedDays, int regenEveryXMonths)
        {
            return GetValues(new RecurrenceInfo
            {
                RecurrenceType = RecurrenceType.Monthly,
                MonthlyRegenType = MonthlyRegenType.OnSpecificDayOfMonth,
                MonthlyRegenerateOnSpecificDateDayValue = selectedDays,
                MonthlyRegenEveryXMonths = regenEveryXMonths
            });
        }
    }
}
