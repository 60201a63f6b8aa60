/*
 * Converts between the recurrence flag enums and plain values. It covers weekly day selections to
 * and from DayOfWeek, day-of-month selections to and from the numbers 1 to 31, and the monthly
 * specifier flags into lists. The single-value conversions map one value to one flag through a
 * switch, and the sequence overloads OR those flags together. The reverse conversions test each
 * flag with HasFlag and yield the matches in a fixed order. RecurrenceValues.Description uses
 * ToDayOfWeeks, ToDays and GetFlags to build its text.
 */
namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class EnumExtensions
    {
        /// <summary>
        /// Yields the selected days in Sunday-to-Saturday order, whatever order they were chosen
        /// in. Each day appears at most once because each flag is tested once; a selection of
        /// Friday and Monday yields Monday then Friday.
        /// </summary>
        public static IEnumerable<DayOfWeek> ToDayOfWeeks(this SelectedDayOfWeekValues selection)
        {
            // HasFlag is true when every bit of the tested flag is present in the selection.
            if (selection.HasFlag(SelectedDayOfWeekValues.Sunday))
                yield return DayOfWeek.Sunday;
            if (selection.HasFlag(SelectedDayOfWeekValues.Monday))
                yield return DayOfWeek.Monday;
            if (selection.HasFlag(SelectedDayOfWeekValues.Tuesday))
                yield return DayOfWeek.Tuesday;
            if (selection.HasFlag(SelectedDayOfWeekValues.Wednesday))
                yield return DayOfWeek.Wednesday;
            if (selection.HasFlag(SelectedDayOfWeekValues.Thursday))
                yield return DayOfWeek.Thursday;
            if (selection.HasFlag(SelectedDayOfWeekValues.Friday))
                yield return DayOfWeek.Friday;
            if (selection.HasFlag(SelectedDayOfWeekValues.Saturday))
                yield return DayOfWeek.Saturday;
        }

        /// <summary>
        /// Maps one DayOfWeek to its single weekly selection flag; the sequence overload of
        /// ToSelection builds on this.
        /// </summary>
        public static SelectedDayOfWeekValues ToSelection(this DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return SelectedDayOfWeekValues.Sunday;
                case DayOfWeek.Monday:
                    return SelectedDayOfWeekValues.Monday;
                case DayOfWeek.Tuesday:
                    return SelectedDayOfWeekValues.Tuesday;
                case DayOfWeek.Wednesday:
                    return SelectedDayOfWeekValues.Wednesday;
                case DayOfWeek.Thursday:
                    return SelectedDayOfWeekValues.Thursday;
                case DayOfWeek.Friday:
                    return SelectedDayOfWeekValues.Friday;
                case DayOfWeek.Saturday:
                    return SelectedDayOfWeekValues.Saturday;
                // Reached only by integers cast to DayOfWeek outside Sunday to Saturday, which map
                // to NotSet instead of throwing.
                default:
                    return SelectedDayOfWeekValues.NotSet;
            }
        }

        /// <summary>
        /// Same mapping as ToSelection, but onto the weekday flags of MonthlySpecificDatePartTwo,
        /// which ToDayOfWeeks on that type reads back.
        /// </summary>
        public static MonthlySpecificDatePartTwo ToPartTwoSelection(this DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return MonthlySpecificDatePartTwo.Sunday;
                case DayOfWeek.Monday:
                    return MonthlySpecificDatePartTwo.Monday;
                case DayOfWeek.Tuesday:
                    return MonthlySpecificDatePartTwo.Tuesday;
                case DayOfWeek.Wednesday:
                    return MonthlySpecificDatePartTwo.Wednesday;
                case DayOfWeek.Thursday:
                    return MonthlySpecificDatePartTwo.Thursday;
                case DayOfWeek.Friday:
                    return MonthlySpecificDatePartTwo.Friday;
                case DayOfWeek.Saturday:
                    return MonthlySpecificDatePartTwo.Saturday;
                // Values outside the seven days map to NotSet here as well.
                default:
                    return MonthlySpecificDatePartTwo.NotSet;
            }
        }
        /// <summary>
        /// ORs each day's flag onto NotSet, so an empty sequence gives NotSet and repeated days
        /// change nothing. Monday, Friday, Monday gives Monday | Friday, and reading that back with
        /// ToDayOfWeeks gives Monday, Friday in Sunday-first order.
        /// </summary>
        public static SelectedDayOfWeekValues ToSelection(this IEnumerable<DayOfWeek> dayOfWeeks)
        {
            return dayOfWeeks.Aggregate(SelectedDayOfWeekValues.NotSet, (c, v) => c | v.ToSelection());
        }

        public static MonthlySpecificDatePartTwo ToPartTwoSelection(this IEnumerable<DayOfWeek> dayOfWeeks)
        {
            // Same aggregation onto MonthlySpecificDatePartTwo, fed only by the weekday mappings
            // of ToPartTwoSelection; an empty sequence gives NotSet.
            return dayOfWeeks.Aggregate(MonthlySpecificDatePartTwo.NotSet, (c, v) => c | v.ToPartTwoSelection());
        }

        /// <summary>
        /// Yields the selected days of the month in ascending order. Description counts them and
        /// lists them, so a selection holding D01 and D15 yields 1 then 15 and is described as 2
        /// days 1, 15.
        /// </summary>
        public static IEnumerable<int> ToDays(this SelectedDayOfMonthValues selection)
        {
            // Each of the 31 flags is tested on its own, so several days can be yielded from one
            // selection.
            if (selection.HasFlag(SelectedDayOfMonthValues.D01))
                yield return 1;
            if (selection.HasFlag(SelectedDayOfMonthValues.D02))
                yield return 2;
            if (selection.HasFlag(SelectedDayOfMonthValues.D03))
                yield return 3;
            if (selection.HasFlag(SelectedDayOfMonthValues.D04))
                yield return 4;
            if (selection.HasFlag(SelectedDayOfMonthValues.D05))
                yield return 5;
            if (selection.HasFlag(SelectedDayOfMonthValues.D06))
                yield return 6;
            if (selection.HasFlag(SelectedDayOfMonthValues.D07))
                yield return 7;
            if (selection.HasFlag(SelectedDayOfMonthValues.D08))
                yield return 8;
            if (selection.HasFlag(SelectedDayOfMonthValues.D09))
                yield return 9;
            if (selection.HasFlag(SelectedDayOfMonthValues.D10))
                yield return 10;
            if (selection.HasFlag(SelectedDayOfMonthValues.D11))
                yield return 11;
            if (selection.HasFlag(SelectedDayOfMonthValues.D12))
                yield return 12;
            if (selection.HasFlag(SelectedDayOfMonthValues.D13))
                yield return 13;
            if (selection.HasFlag(SelectedDayOfMonthValues.D14))
                yield return 14;
            if (selection.HasFlag(SelectedDayOfMonthValues.D15))
                yield return 15;
            if (selection.HasFlag(SelectedDayOfMonthValues.D16))
                yield return 16;
            if (selection.HasFlag(SelectedDayOfMonthValues.D17))
                yield return 17;
            if (selection.HasFlag(SelectedDayOfMonthValues.D18))
                yield return 18;
            if (selection.HasFlag(SelectedDayOfMonthValues.D19))
                yield return 19;
            if (selection.HasFlag(SelectedDayOfMonthValues.D20))
                yield return 20;
            if (selection.HasFlag(SelectedDayOfMonthValues.D21))
                yield return 21;
            if (selection.HasFlag(SelectedDayOfMonthValues.D22))
                yield return 22;
            if (selection.HasFlag(SelectedDayOfMonthValues.D23))
                yield return 23;
            if (selection.HasFlag(SelectedDayOfMonthValues.D24))
                yield return 24;
            if (selection.HasFlag(SelectedDayOfMonthValues.D25))
                yield return 25;
            if (selection.HasFlag(SelectedDayOfMonthValues.D26))
                yield return 26;
            if (selection.HasFlag(SelectedDayOfMonthValues.D27))
                yield return 27;
            if (selection.HasFlag(SelectedDayOfMonthValues.D28))
                yield return 28;
            if (selection.HasFlag(SelectedDayOfMonthValues.D29))
                yield return 29;
            if (selection.HasFlag(SelectedDayOfMonthValues.D30))
                yield return 30;
            // Day 31 is yielded whenever its flag is set; month lengths are not checked here.
            if (selection.HasFlag(SelectedDayOfMonthValues.D31))
                yield return 31;
        }

        /// <summary>
        /// An extension on every int: 1 to 31 map to D01 to D31, so 5.ToSelection() gives D05.
        /// </summary>
        public static SelectedDayOfMonthValues ToSelection(this int day)
        {
            switch (day)
            {
                case 1:
                    return SelectedDayOfMonthValues.D01;
                case 2:
                    return SelectedDayOfMonthValues.D02;
                case 3:
                    return SelectedDayOfMonthValues.D03;
                case 4:
                    return SelectedDayOfMonthValues.D04;
                case 5:
                    return SelectedDayOfMonthValues.D05;
                case 6:
                    return SelectedDayOfMonthValues.D06;
                case 7:
                    return SelectedDayOfMonthValues.D07;
                case 8:
                    return SelectedDayOfMonthValues.D08;
                case 9:
                    return SelectedDayOfMonthValues.D09;
                case 10:
                    return SelectedDayOfMonthValues.D10;
                case 11:
                    return SelectedDayOfMonthValues.D11;
                case 12:
                    return SelectedDayOfMonthValues.D12;
                case 13:
                    return SelectedDayOfMonthValues.D13;
                case 14:
                    return SelectedDayOfMonthValues.D14;
                case 15:
                    return SelectedDayOfMonthValues.D15;
                case 16:
                    return SelectedDayOfMonthValues.D16;
                case 17:
                    return SelectedDayOfMonthValues.D17;
                case 18:
                    return SelectedDayOfMonthValues.D18;
                case 19:
                    return SelectedDayOfMonthValues.D19;
                case 20:
                    return SelectedDayOfMonthValues.D20;
                case 21:
                    return SelectedDayOfMonthValues.D21;
                case 22:
                    return SelectedDayOfMonthValues.D22;
                case 23:
                    return SelectedDayOfMonthValues.D23;
                case 24:
                    return SelectedDayOfMonthValues.D24;
                case 25:
                    return SelectedDayOfMonthValues.D25;
                case 26:
                    return SelectedDayOfMonthValues.D26;
                case 27:
                    return SelectedDayOfMonthValues.D27;
                case 28:
                    return SelectedDayOfMonthValues.D28;
                case 29:
                    return SelectedDayOfMonthValues.D29;
                case 30:
                    return SelectedDayOfMonthValues.D30;
                case 31:
                    return SelectedDayOfMonthValues.D31;
                // 0, negatives and numbers above 31 land here and map to NotSet instead of
                // throwing.
                default:
                    return SelectedDayOfMonthValues.NotSet;
            }
        }

        /// <summary>
        /// ORs the day flags together starting from NotSet; 1, 15, 15 gives D01 | D15, and ToDays
        /// on that result yields 1, 15. An empty sequence gives NotSet.
        /// </summary>
        public static SelectedDayOfMonthValues ToSelection(this IEnumerable<int> days)
        {
            return days.Aggregate(SelectedDayOfMonthValues.NotSet, (c, v) => c | v.ToSelection());
        }

        /// <summary>
        /// Reads back only the seven weekday flags, in Sunday-to-Saturday order; Day, Weekday and
        /// WeekendDay are not turned into days here.
        /// </summary>
        public static IEnumerable<DayOfWeek> ToDayOfWeeks(this MonthlySpecificDatePartTwo selection)
        {
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Sunday))
                yield return DayOfWeek.Sunday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Monday))
                yield return DayOfWeek.Monday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Tuesday))
                yield return DayOfWeek.Tuesday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Wednesday))
                yield return DayOfWeek.Wednesday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Thursday))
                yield return DayOfWeek.Thursday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Friday))
                yield return DayOfWeek.Friday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Saturday))
                yield return DayOfWeek.Saturday;
        }

        /// <summary>
        /// Lists the set flags one by one in a fixed order: first the general selectors Day,
        /// Weekday and WeekendDay, then Sunday to Saturday. RecurrenceValues.Description joins
        /// these with commas after the humanized MonthlySpecificDatePartOne.
        /// </summary>
        public static IEnumerable<MonthlySpecificDatePartTwo> GetFlags(this MonthlySpecificDatePartTwo selection)
        {
            // Each flag is tested with HasFlag independently, so a selection can yield a general
            // selector and individual days together.
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Day))
                yield return MonthlySpecificDatePartTwo.Day;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Weekday))
                yield return MonthlySpecificDatePartTwo.Weekday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.WeekendDay))
                yield return MonthlySpecificDatePartTwo.WeekendDay;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Sunday))
                yield return MonthlySpecificDatePartTwo.Sunday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Monday))
                yield return MonthlySpecificDatePartTwo.Monday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Tuesday))
                yield return MonthlySpecificDatePartTwo.Tuesday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Wednesday))
                yield return MonthlySpecificDatePartTwo.Wednesday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Thursday))
                yield return MonthlySpecificDatePartTwo.Thursday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Friday))
                yield return MonthlySpecificDatePartTwo.Friday;
            if (selection.HasFlag(MonthlySpecificDatePartTwo.Saturday))
                yield return MonthlySpecificDatePartTwo.Saturday;
        }
    }
}
