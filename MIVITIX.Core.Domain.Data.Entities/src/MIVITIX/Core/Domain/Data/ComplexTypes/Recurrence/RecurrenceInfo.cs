using System;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence
{
    /// <summary>
    /// A schedule read out of its SeriesInfo (RecurrenceHelper.GetFriendlySeriesInfo): its kind,
    /// the pattern of that kind, its start and its end. Fields of the other kinds keep their
    /// defaults.
    /// </summary>
    public class RecurrenceInfo
    {
        public RecurrenceType RecurrenceType { get; set; }

        public DateTime StartDate { get; set; }
        public EndDateType EndDateType { get; set; }
        public DateTime? EndDate { get; set; }
        public int? NumberOfOccurrences { get; set; }

        public MinutelyRegenType MinutelyRegenType { get; set; }
        public int MinutelyRegenEveryXMinutes { get; set; }

        public HourlyRegenType HourlyRegenType { get; set; }
        public int HourlyRegenEveryXHours { get; set; }

        public DailyRegenType DailyRegenType { get; set; }
        public int DailyRegenEveryXDays { get; set; }

        public WeeklyRegenType WeeklyRegenType { get; set; }
        public int WeeklyRegenEveryXWeeks { get; set; }
        public SelectedDayOfWeekValues WeeklySelectedDays { get; set; }

        public MonthlyRegenType MonthlyRegenType { get; set; }
        public int MonthlyRegenEveryXMonths { get; set; }
        public SelectedDayOfMonthValues MonthlyRegenerateOnSpecificDateDayValue { get; set; }
        public MonthlySpecificDatePartOne MonthlySpecificDatePartOne { get; set; }
        public MonthlySpecificDatePartTwo MonthlySpecificDatePartTwo { get; set; }
    }
}
