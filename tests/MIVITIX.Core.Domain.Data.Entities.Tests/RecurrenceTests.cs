using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using Xunit;

namespace MIVITIX.Core.Domain.Data.Entities.Tests
{
    /// <summary>
    /// Standing order schedules: a schedule built in the editor is stored as its SeriesInfo and
    /// read back to generate requisition dates (StandingOrderHelper: Schedule.Recurrence
    /// .JumpTo(start).Until(end).Dates()).
    /// </summary>
    public class RecurrenceTests
    {
        private static readonly DateTime Monday = new DateTime(2026, 1, 5, 8, 0, 0);

        [Fact]
        public void StoredScheduleGeneratesTheDatesBetweenTodayAndTheNoticeHorizon()
        {
            var built = new DailyRecurrenceSettings(Monday).GetValues(2);
            var schedule = new StandingOrderRecurrence(built.Reset()) { NotifyBeforeTime = 4 };

            // as loaded from the database: only the columns
            var stored = new StandingOrderRecurrence
            {
                SeriesInfo = schedule.SeriesInfo,
                StartDate = schedule.StartDate,
                Type = schedule.Type,
                NotifyBeforeTime = schedule.NotifyBeforeTime
            };
            var today = new DateTime(2026, 1, 8);
            var end = stored.AddBeforeTime(today);

            Assert.Equal(new DateTime(2026, 1, 12), end);
            Assert.Equal(
                new[] { new DateTime(2026, 1, 9, 8, 0, 0), new DateTime(2026, 1, 11, 8, 0, 0) },
                stored.Recurrence.JumpTo(today).Until(end).Dates().ToArray());
        }

        [Fact]
        public void EndByNumberOfOccurrencesAndByDateStopTheSeries()
        {
            Assert.Equal(
                new[] { Monday, Monday.AddDays(2), Monday.AddDays(4) },
                RecurrenceHelper.GetRecurrenceValues(new DailyRecurrenceSettings(Monday, 3).GetValues(2).SeriesInfo).Dates().ToArray());
            Assert.Equal(
                new[] { Monday, Monday.AddHours(6), Monday.AddHours(12) },
                new HourlyRecurrenceSettings(Monday, Monday.AddHours(12)).GetValues(6).Dates().ToArray());
        }

        [Fact]
        public void WeeklyScheduleFallsOnTheSelectedDays()
        {
            var values = new WeeklyRecurrenceSettings(Monday, 4)
                .GetValues(1, SelectedDayOfWeekValues.Monday | SelectedDayOfWeekValues.Wednesday);

            Assert.Equal(
                new[] { Monday, Monday.AddDays(2), Monday.AddDays(7), Monday.AddDays(9) },
                values.Dates().ToArray());
        }

        /// <summary>
        /// The standing order job jumps to today: a series ending after a number of occurrences
        /// still counts those before today.
        /// </summary>
        [Fact]
        public void JumpingAheadKeepsTheOccurrenceCount()
        {
            // every other week on Monday and Wednesday, six times: Jan 5, 7, 19, 21, Feb 2, 4
            Assert.Equal(
                new[] { Monday.AddDays(14), Monday.AddDays(16), Monday.AddDays(28), Monday.AddDays(30) },
                new WeeklyRecurrenceSettings(Monday, 6).GetValues(2, SelectedDayOfWeekValues.Monday | SelectedDayOfWeekValues.Wednesday)
                    .JumpTo(new DateTime(2026, 1, 14)).Dates().ToArray());

            // every weekday from Monday Jan 5, ten times: Jan 5 to 9 and 12 to 16
            var weekdays = new DailyRecurrenceSettings(Monday.Date, 10).GetValues(1, DailyRegenType.OnEveryWeekday);
            Assert.Equal(
                new[] { 7, 8, 9, 12 },
                weekdays.JumpTo(new DateTime(2026, 1, 7)).Until(new DateTime(2026, 1, 12)).Dates().Select(d => d.Day).ToArray());
            Assert.Equal(
                new[] { 14, 15, 16 },
                weekdays.Reset().JumpTo(new DateTime(2026, 1, 7)).JumpTo(new DateTime(2026, 1, 14)).Dates().Select(d => d.Day).ToArray());
        }

        [Fact]
        public void MonthlyScheduleOnDaysOfTheMonthOrOnAnOrdinalDay()
        {
            var start = new DateTime(2026, 1, 1);

            Assert.Equal(
                new[] { new DateTime(2026, 1, 1), new DateTime(2026, 1, 15), new DateTime(2026, 2, 1), new DateTime(2026, 2, 15) },
                new MonthlyRecurrenceSettings(start, 4).GetValues(SelectedDayOfMonthValues.D01 | SelectedDayOfMonthValues.D15, 1).Dates().ToArray());
            Assert.Equal(
                new[] { new DateTime(2026, 1, 30), new DateTime(2026, 2, 27), new DateTime(2026, 3, 27) },
                new MonthlyRecurrenceSettings(start, 3).GetValues(MonthlySpecificDatePartOne.Last, MonthlySpecificDatePartTwo.Friday, 1).Dates().ToArray());
            // last weekday: Jan 31 2026 is a Saturday, Mar 31 a Tuesday
            Assert.Equal(
                new[] { new DateTime(2026, 1, 30), new DateTime(2026, 2, 27), new DateTime(2026, 3, 31) },
                new MonthlyRecurrenceSettings(start, 3).GetValues(MonthlySpecificDatePartOne.Last, MonthlySpecificDatePartTwo.Weekday, 1).Dates().ToArray());
        }

        [Fact]
        public void SeriesInfoReadsBackForTheEditor()
        {
            var values = new WeeklyRecurrenceSettings(Monday, new DateTime(2026, 3, 1))
                .GetValues(2, SelectedDayOfWeekValues.Tuesday | SelectedDayOfWeekValues.Friday);

            var info = RecurrenceHelper.GetFriendlySeriesInfo(values.SeriesInfo);

            Assert.Equal(RecurrenceType.Weekly, info.RecurrenceType);
            Assert.Equal(2, info.WeeklyRegenEveryXWeeks);
            Assert.Equal(SelectedDayOfWeekValues.Tuesday | SelectedDayOfWeekValues.Friday, info.WeeklySelectedDays);
            Assert.Equal(EndDateType.EndByDate, info.EndDateType);
            Assert.Equal(new DateTime(2026, 3, 1), info.EndDate);
            Assert.Equal(Monday, info.StartDate);
            Assert.Throws<FormatException>(() => RecurrenceHelper.GetFriendlySeriesInfo("D"));
        }

        /// <summary>
        /// The standing order grid shows the schedule's description.
        /// </summary>
        [Fact]
        public void DescriptionNamesThePattern()
        {
            Assert.Equal("Every 2 weeks Monday, Friday",
                new WeeklyRecurrenceSettings(Monday).GetValues(2, SelectedDayOfWeekValues.Monday | SelectedDayOfWeekValues.Friday).Description);
            Assert.Equal("Every 1 Month Second Weekday, Tuesday",
                new MonthlyRecurrenceSettings(Monday).GetValues(MonthlySpecificDatePartOne.Second, MonthlySpecificDatePartTwo.Weekday | MonthlySpecificDatePartTwo.Tuesday, 1).Description);
        }
    }
}
