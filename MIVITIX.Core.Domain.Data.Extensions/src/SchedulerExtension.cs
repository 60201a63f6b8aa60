/*
 * Extension methods that read a Scheduler's flags and settings to set and list chosen days,
 * compute notification-shifted start and end dates, describe the frequency in English and produce
 * occurrence dates. GetOccurrencies is the entry point for dates. It rejects empty requests and
 * dispatches on Type to one private generator. The hourly generator steps through time itself,
 * while the daily, weekly and monthly ones build a recurrence settings object from
 * GetRecurrenceStartDate and narrow it to the requested window. GetNextOccurency and Next sit on
 * top of GetOccurrencies, probing forward in growing windows. The generators are iterators, so
 * their bodies run only when results are enumerated and see the scheduler as it is then.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Enums;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class SchedulerExtension
    {
        public static string Get(this Scheduler scheduler)
        {
            return "";
        }
        /// <summary>
        /// Maps day 1 to C1 through day 31 to C31 and stores value as given, so false clears a day;
        /// any other number, such as 0 or 32, leaves the scheduler unchanged without an error.
        /// </summary>
        public static void SetDayOfMonth(this Scheduler scheduler, int day, bool value)
        {
            switch (day)
            {
                case 1:
                    scheduler.C1 = value;
                    break;
                case 2:
                    scheduler.C2 = value;
                    break;
                case 3:
                    scheduler.C3 = value;
                    break;
                case 4:
                    scheduler.C4 = value;
                    break;
                case 5:
                    scheduler.C5 = value;
                    break;
                case 6:
                    scheduler.C6 = value;
                    break;
                case 7:
                    scheduler.C7 = value;
                    break;
                case 8:
                    scheduler.C8 = value;
                    break;
                case 9:
                    scheduler.C9 = value;
                    break;
                case 10:
                    scheduler.C10 = value;
                    break;
                case 11:
                    scheduler.C11 = value;
                    break;
                case 12:
                    scheduler.C12 = value;
                    break;
                case 13:
                    scheduler.C13 = value;
                    break;
                case 14:
                    scheduler.C14 = value;
                    break;
                case 15:
                    scheduler.C15 = value;
                    break;
                case 16:
                    scheduler.C16 = value;
                    break;
                case 17:
                    scheduler.C17 = value;
                    break;
                case 18:
                    scheduler.C18 = value;
                    break;
                case 19:
                    scheduler.C19 = value;
                    break;
                case 20:
                    scheduler.C20 = value;
                    break;
                case 21:
                    scheduler.C21 = value;
                    break;
                case 22:
                    scheduler.C22 = value;
                    break;
                case 23:
                    scheduler.C23 = value;
                    break;
                case 24:
                    scheduler.C24 = value;
                    break;
                case 25:
                    scheduler.C25 = value;
                    break;
                case 26:
                    scheduler.C26 = value;
                    break;
                case 27:
                    scheduler.C27 = value;
                    break;
                case 28:
                    scheduler.C28 = value;
                    break;
                case 29:
                    scheduler.C29 = value;
                    break;
                case 30:
                    scheduler.C30 = value;
                    break;
                case 31:
                    scheduler.C31 = value;
                    break;
            }
        }
        /// <summary>
        /// Yields the day numbers whose flag is true in ascending order, treating a null flag as
        /// false; for example C3 and C15 set gives 3 then 15. Days 29 to 31 are yielded whenever
        /// flagged, with no check against the length of any month, and the flags are read during
        /// enumeration rather than at the call.
        /// </summary>
        public static IEnumerable<int> GetDayOfMonths(this Scheduler scheduler)
        {
            if (scheduler.C1 ?? false)
            {
                yield return 1;
            }
            if (scheduler.C2 ?? false)
            {
                yield return 2;
            }
            if (scheduler.C3 ?? false)
            {
                yield return 3;
            }
            if (scheduler.C4 ?? false)
            {
                yield return 4;
            }
            if (scheduler.C5 ?? false)
            {
                yield return 5;
            }
            if (scheduler.C6 ?? false)
            {
                yield return 6;
            }
            if (scheduler.C7 ?? false)
            {
                yield return 7;
            }
            if (scheduler.C8 ?? false)
            {
                yield return 8;
            }
            if (scheduler.C9 ?? false)
            {
                yield return 9;
            }
            if (scheduler.C10 ?? false)
            {
                yield return 10;
            }
            if (scheduler.C11 ?? false)
            {
                yield return 11;
            }
            if (scheduler.C12 ?? false)
            {
                yield return 12;
            }
            if (scheduler.C13 ?? false)
            {
                yield return 13;
            }
            if (scheduler.C14 ?? false)
            {
                yield return 14;
            }
            if (scheduler.C15 ?? false)
            {
                yield return 15;
            }
            if (scheduler.C16 ?? false)
            {
                yield return 16;
            }
            if (scheduler.C17 ?? false)
            {
                yield return 17;
            }
            if (scheduler.C18 ?? false)
            {
                yield return 18;
            }
            if (scheduler.C19 ?? false)
            {
                yield return 19;
            }
            if (scheduler.C20 ?? false)
            {
                yield return 20;
            }
            if (scheduler.C21 ?? false)
            {
                yield return 21;
            }
            if (scheduler.C22 ?? false)
            {
                yield return 22;
            }
            if (scheduler.C23 ?? false)
            {
                yield return 23;
            }
            if (scheduler.C24 ?? false)
            {
                yield return 24;
            }
            if (scheduler.C25 ?? false)
            {
                yield return 25;
            }
            if (scheduler.C26 ?? false)
            {
                yield return 26;
            }
            if (scheduler.C27 ?? false)
            {
                yield return 27;
            }
            if (scheduler.C28 ?? false)
            {
                yield return 28;
            }
            if (scheduler.C29 ?? false)
            {
                yield return 29;
            }
            if (scheduler.C30 ?? false)
            {
                yield return 30;
            }
            if (scheduler.C31 ?? false)
            {
                yield return 31;
            }
        }

        /// <summary>
        /// Yields selected weekdays in Sunday-to-Saturday order, the same order as the DayOfWeek
        /// values 0 to 6, with a null flag counted as unselected.
        /// </summary>
        public static IEnumerable<DayOfWeek> GetDayOfWeeks(this Scheduler scheduler)
        {
            if (scheduler.Sunday ?? false)
            {
                yield return DayOfWeek.Sunday;
            }
            if (scheduler.Monday ?? false)
            {
                yield return DayOfWeek.Monday;
            }
            if (scheduler.Tuesday ?? false)
            {
                yield return DayOfWeek.Tuesday;
            }
            if (scheduler.Wednesday ?? false)
            {
                yield return DayOfWeek.Wednesday;
            }
            if (scheduler.Thursday ?? false)
            {
                yield return DayOfWeek.Thursday;
            }
            if (scheduler.Friday ?? false)
            {
                yield return DayOfWeek.Friday;
            }
            if (scheduler.Saturday ?? false)
            {
                yield return DayOfWeek.Saturday;
            }
        }

        /// <summary>
        /// Returns the earlier of the requested end and the scheduler's own EndDate; a null EndDate
        /// counts as DateTime.MaxValue so the request wins. For example, with EndDate on day 10 and
        /// a requested end on day 20, day 10 is returned.
        /// </summary>
        private static DateTime GetRecurrenceEndDate(this Scheduler scheduler, DateTime endDate)
        {
            var scheduledEndDate = scheduler.EndDate ?? DateTime.MaxValue;
            return endDate < scheduledEndDate
                    ? endDate
                    : scheduledEndDate;
        }

        /// <summary>
        /// Returns null when the schedule has no end or no EndDate; otherwise moves EndDate back by
        /// BeforeNotificationValue in the unit of the schedule type. A weekly schedule with
        /// BeforeNotificationValue 2 ends 14 days earlier; types not listed get EndDate unchanged.
        /// </summary>
        public static DateTime? GetScheduleEndDate(this Scheduler scheduler)
        {
            if (scheduler.EndType == EndType.NoEndDate || !scheduler.EndDate.HasValue)
            {
                return null;
            }

            switch (scheduler.Type)
            {
                case SchedulerType.Hourly:
                    // Unary minus on the nullable keeps null as null, so the ?? 0 applies after
                    // negation and a null value shifts by zero.
                    return scheduler.EndDate.Value.AddHours(-scheduler.BeforeNotificationValue ?? 0);
                case SchedulerType.Daily:
                    return scheduler.EndDate.Value.AddDays(-scheduler.BeforeNotificationValue ?? 0);
                case SchedulerType.Weekly:
                    return scheduler.EndDate.Value.AddDays(-7*(scheduler.BeforeNotificationValue ?? 0));
                case SchedulerType.MonthlyByDayOfWeek:
                    // AddMonths clamps to the last valid day, so a day-31 end moved back one month
                    // into a 30-day month lands on day 30.
                    return scheduler.EndDate.Value.AddMonths(-scheduler.BeforeNotificationValue ?? 0);
                case SchedulerType.MonthlyByDayOfMonth:
                    return scheduler.EndDate.Value.AddMonths(-scheduler.BeforeNotificationValue ?? 0);
                default:
                    return scheduler.EndDate.Value;
            }
        }
        /// <summary>
        /// Gives the first date of the recurrence: StartDate moved back by BeforeNotificationValue
        /// hours, days, weeks or months according to Type. For example, a daily schedule starting
        /// at 09:00 with value 3 begins 3 days earlier at 09:00. The daily, weekly and monthly
        /// generators build their settings from this value.
        /// </summary>
        public static DateTime GetRecurrenceStartDate(this Scheduler scheduler)
        {
            switch (scheduler.Type)
            {
                case SchedulerType.Hourly:
                    return scheduler.StartDate.AddHours(-scheduler.BeforeNotificationValue ?? 0);
                case SchedulerType.Daily:
                    return scheduler.StartDate.AddDays(-scheduler.BeforeNotificationValue ?? 0);
                case SchedulerType.Weekly:
                    return scheduler.StartDate.AddDays(-7*(scheduler.BeforeNotificationValue ?? 0));
                case SchedulerType.MonthlyByDayOfWeek:
                    return scheduler.StartDate.AddMonths(-scheduler.BeforeNotificationValue ?? 0);
                case SchedulerType.MonthlyByDayOfMonth:
                    return scheduler.StartDate.AddMonths(-scheduler.BeforeNotificationValue ?? 0);
                default:
                    return scheduler.StartDate;
            }
        }

        /// <summary>
        /// Builds an English description from Type, Repeat and the selected days; a weekly schedule
        /// with Repeat 2 and Monday and Friday set gives "Every 2 Weeks Monday , Friday". A plural
        /// s is added only when Repeat is above 1, and day names come from the DayOfWeek enum
        /// names, so the text does not follow the current culture.
        /// </summary>
        public static string DisplayFrecuency(this Scheduler scheduler)
        {
            // A Repeat of zero or less drops the number, leaving just "Every" followed by the
            // unit.
            var frecuency = $"Every {(scheduler.Repeat <= 0 ? "" : scheduler.Repeat.ToString(CultureInfo.InvariantCulture))}";

            string days = string.Empty;
            string dates = string.Empty;
            // Weekday names are collected once and reused by the weekly and monthly-by-weekday
            // texts; the first name has no separator and later ones are prefixed with " , ".
            var dayWeek = scheduler.GetDayOfWeeks().ToList();

            if (dayWeek.Any())
            {
                var builder = new StringBuilder();
                for (int i = 0; i < dayWeek.Count(); i++)
                {
                    builder.Append(i == 0 ? dayWeek[i].ToString() : $" , {dayWeek[i].ToString()}");
                }
                days = builder.ToString();
            }

            // Day numbers are joined the same way for the monthly-by-date text, such as "1 , 15".
            if (scheduler.GetDayOfMonths().ToList().Any())
            {
                var builder = new StringBuilder();
                var dayMonth = scheduler.GetDayOfMonths().ToList();
                for (int i = 0; i < dayMonth.Count(); i++)
                {
                    builder.Append(i == 0 ?  $"{dayMonth[i].ToString()}" : $" , {dayMonth[i].ToString()}");
                }
                dates = builder.ToString();
            }

            switch (scheduler.Type)
            {
                case SchedulerType.Hourly:
                    // IsMinute picks Minute or Hour as the unit; a null IsMinute means hours.
                    return $"{frecuency} {(scheduler.IsMinute ?? false ? "Minute" : "Hour")}{(scheduler.Repeat > 1 ? "s" : "")}";
                case SchedulerType.Daily:
                    return $"{frecuency} Day{(scheduler.Repeat > 1 ? "s" : "")}";
                case SchedulerType.Weekly:
                    return $"{frecuency} Week{(scheduler.Repeat > 1 ? "s" : "")} {days}";
                case SchedulerType.MonthlyByDayOfWeek:
                    // The week ordinal is the enum name returned by WeekInMonthSelection, such as
                    // First or Last, followed by the weekday list.
                    return $"{frecuency} Month{(scheduler.Repeat > 1 ? "s" : "")} on {scheduler.WeekInMonthSelection().ToString()} {days}";
                case SchedulerType.MonthlyByDayOfMonth:
                    return $"{frecuency} Month{(scheduler.Repeat > 1 ? "s" : "")} on day {dates}";
                default:
                    // Types without a text fall back to the scheduler's own ToString.
                    return scheduler.ToString();
            }
        }

        /// <summary>
        /// Finds the next occurrence after the current local time and formats it with the invariant
        /// culture; an empty string means none was found within the search limits of
        /// GetNextOccurency.
        /// </summary>
        public static string Next(this Scheduler scheduler)
        {
            var next = scheduler.GetNextOccurency(DateTime.Now);
            return next == null ? string.Empty : next.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns occurrences in the window from startDate to endDate for the schedule's Type. A
        /// Repeat of zero or less, an endDate not after startDate, or an unknown Type gives an
        /// empty array at once; otherwise the result is a lazy sequence from one generator.
        /// </summary>
        public static IEnumerable<DateTime> GetOccurrencies(this Scheduler scheduler, DateTime startDate, DateTime endDate)
        {
            // Checked before dispatch so no generator sees a non-positive step, which would keep
            // the hourly loops from advancing.
            if (scheduler.Repeat <= 0 || !(endDate > startDate))
            {
                return new DateTime[] { };
            }


            switch (scheduler.Type)
            {
                case SchedulerType.Hourly:
                    return scheduler.GetHourlyOccurrencies(startDate, endDate);
                case SchedulerType.Daily:
                    return scheduler.GetDailyOccurrencies(startDate, endDate);
                case SchedulerType.Weekly:
                    return scheduler.GetWeeklyOccurrencies(startDate, endDate);
                case SchedulerType.MonthlyByDayOfWeek:
                    return scheduler.GetMonthlyByDayOccurrencies(startDate, endDate);
                case SchedulerType.MonthlyByDayOfMonth:
                    return scheduler.GetMonthlyByDateOccurrencies(startDate, endDate);
                default:
                    return new DateTime[] { };
            }
        }

        /// <summary>
        /// Searches forward from afterDate in back-to-back windows whose lengths in days grow as 1,
        /// 2, 3, 5, 8 and so on, each starting where the last ended, and returns the first
        /// occurrence found, or null. Whether an occurrence exactly at afterDate counts is decided
        /// by the generator; the hourly one keeps it.
        /// </summary>
        public static DateTime? GetNextOccurency(this Scheduler scheduler, DateTime afterDate)
        {
            // The one-year limit is fixed from the original afterDate at midnight, while afterDate
            // itself moves forward each pass.
            var endYearDate = afterDate.Date.AddYears(1);

            // After each pass feed holds the length just searched and daysToAdd becomes the sum of
            // the last two lengths. Trace: lengths 1, 2, 3, 5, 8, 13, 21, 34, 55, 89, 144 give
            // windows ending 1, 3, 6, 11, 19, 32, 53, 87, 142, 231 and 375 days after afterDate.
            var feed = 1;
            var daysToAdd = 1;
            DateTime startDate; DateTime extImpNewJobDate;
            do
            {
                startDate = afterDate.AddDays(daysToAdd);
                // FirstOrDefault returns default(DateTime) for an empty window, which the next
                // check treats as no occurrence.
                extImpNewJobDate = scheduler.GetOccurrencies(afterDate, startDate).FirstOrDefault();

                if (extImpNewJobDate != new DateTime())
                {
                    return extImpNewJobDate;
                }
                daysToAdd += feed;
                feed = daysToAdd-feed;
                afterDate = startDate;
                // The window that crosses EndDate has already been searched when this stops the
                // loop.
                if (scheduler.EndDate != null && startDate > scheduler.EndDate)
                {
                    break;
                }
            } while (startDate <= endYearDate);
            return null;
        }

        /// <summary>
        /// Steps from the shifted start by Repeat minutes when IsMinute is true, otherwise by
        /// Repeat hours, first skipping steps before startDate and then yielding each one before
        /// the earlier of endDate and EndDate. A step equal to startDate is kept; a step equal to
        /// the end is not.
        /// </summary>
        private static IEnumerable<DateTime> GetHourlyOccurrencies(this Scheduler scheduler, DateTime startDate, DateTime endDate)
        {
            var end = scheduler.GetRecurrenceEndDate(endDate);

            // One counter covers both skipped and yielded steps, so After caps the steps taken
            // from the series start, not the number yielded in this window, and it applies
            // whatever EndType holds. With After 3 and one step skipped, count is 1 when yielding
            // starts and only two dates come out; a null After means no cap.
            var iterations = scheduler.After ?? int.MaxValue;
            var count = 0;
            // Here BeforeNotificationValue is taken as whole hours, like
            // GetRecurrenceStartDate, which reads it as whole hours.
            var start = scheduler.StartDate.AddHours(-scheduler.BeforeNotificationValue ?? 0);

            if (scheduler.IsMinute ?? false)
            {
                // The count++ after && only runs while start is still before the window; reaching
                // a distant window takes one pass per interval from the series start.
                while (start < startDate && count++ < iterations)
                {
                    start = start.AddMinutes(scheduler.Repeat);
                }
            }
            else
            {
                while (start < startDate && count++ < iterations)
                {
                    start = start.AddHours(scheduler.Repeat);
                }
            }

            if (scheduler.IsMinute ?? false)
            {
                while (start < end && count++ < iterations)
                {
                    yield return start;
                    start = start.AddMinutes(scheduler.Repeat);
                }
            }
            else
            {
                while (start < end && count++ < iterations)
                {
                    yield return start;
                    start = start.AddHours(scheduler.Repeat);
                }
            }
        }

        /// <summary>
        /// Picks settings by end type: NoOfOccurency with a positive After limits the series to
        /// After occurrences; NoEndDate, or an EndDate later than the shifted start, bounds it by
        /// the earlier of endDate and EndDate. Other cases, such as a null or zero After, or an
        /// EndDate not after the shifted start, leave settings null and yield nothing.
        /// </summary>
        private static IEnumerable<DateTime> GetDailyOccurrencies(this Scheduler scheduler, DateTime startDate, DateTime endDate)
        {
            DailyRecurrenceSettings settings = null;

            // A null After compares as false here, so it never reaches the occurrence-count
            // branch.
            if (scheduler.EndType == EndType.NoOfOccurency && scheduler.After > 0)
            {
                settings = new DailyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.After ?? 0);
            }
            else if ((scheduler.EndType == EndType.NoEndDate || (scheduler.EndType == EndType.EndDate 
                && scheduler.EndDate > scheduler.GetRecurrenceStartDate())))
            {
                // Under NoEndDate the end still comes from GetRecurrenceEndDate, so a stored
                // EndDate would still cap the series.
                settings = new DailyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.GetRecurrenceEndDate(endDate));
            }

            // The null-conditional covers the whole chain, so values is null exactly when settings
            // is; otherwise Repeat goes to GetValues and the requested window's start and end to
            // JumpTo and Until.
            var values = settings?
                .GetValues(scheduler.Repeat)
                .JumpTo(startDate)
                .Until(endDate);

            if (values == null) yield break;

            foreach (var date in values.Dates(true))
            {
                yield return date;
            }
        }

        /// <summary>
        /// Builds settings the same way as the daily generator, then hands GetValues the Repeat
        /// value and the selected weekdays combined as flags.
        /// </summary>
        private static IEnumerable<DateTime> GetWeeklyOccurrencies(this Scheduler scheduler, DateTime startDate, DateTime endDate)
        {
            WeeklyRecurrenceSettings settings = null;

            if (scheduler.EndType == EndType.NoOfOccurency && scheduler.After > 0)
            {
                settings = new WeeklyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.After ?? 0);
            }
            else if ((scheduler.EndType == EndType.NoEndDate || (scheduler.EndType == EndType.EndDate 
                && scheduler.EndDate > scheduler.GetRecurrenceStartDate())))
            {
                settings = new WeeklyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.GetRecurrenceEndDate(endDate));
            }

            // Each set weekday is OR-ed into the flag value; with no weekday set, None is passed
            // on.
            var dayOfWeek = SelectedDayOfWeekValues.None;

            if (scheduler.Sunday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Sunday;
            }
            if (scheduler.Monday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Monday;
            }
            if (scheduler.Tuesday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Tuesday;
            }
            if (scheduler.Wednesday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Wednesday;
            }
            if (scheduler.Thursday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Thursday;
            }
            if (scheduler.Friday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Friday;
            }
            if (scheduler.Saturday.GetValueOrDefault())
            {
                dayOfWeek |= SelectedDayOfWeekValues.Saturday;
            }


            var values = settings?
                .GetValues(scheduler.Repeat, dayOfWeek)
                .JumpTo(startDate)
                .Until(endDate);

            if (values == null) yield break;

            foreach (var date in values.Dates(true))
            {
                yield return date;
            }
        }

        /// <summary>
        /// Same settings choice as the daily generator; the weekdays go in as
        /// MonthlySpecificDatePartTwo flags and the week ordinal comes from WeekInMonthSelection.
        /// </summary>
        private static IEnumerable<DateTime> GetMonthlyByDayOccurrencies(this Scheduler scheduler, DateTime startDate, DateTime endDate)
        {
            MonthlyRecurrenceSettings settings = null;

            if (scheduler.EndType == EndType.NoOfOccurency && scheduler.After > 0)
            {
                settings = new MonthlyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.After ?? 0);
            }
            else if ((scheduler.EndType == EndType.NoEndDate || (scheduler.EndType == EndType.EndDate
                                                                 && scheduler.EndDate > scheduler.GetRecurrenceStartDate())))
            {
                settings = new MonthlyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.GetRecurrenceEndDate(endDate));
            }

            var dayOfWeek = MonthlySpecificDatePartTwo.None;

            if (scheduler.Sunday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Sunday;
            }
            if (scheduler.Monday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Monday;
            }
            if (scheduler.Tuesday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Tuesday;
            }
            if (scheduler.Wednesday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Wednesday;
            }
            if (scheduler.Thursday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Thursday;
            }
            if (scheduler.Friday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Friday;
            }
            if (scheduler.Saturday.GetValueOrDefault())
            {
                dayOfWeek |= MonthlySpecificDatePartTwo.Saturday;
            }

            // Only one ordinal is passed, so with several of First to Last set, the earliest in
            // that order wins.
            var weekInMonth = scheduler.WeekInMonthSelection();

            var values = settings?
                .GetValues(weekInMonth, dayOfWeek, scheduler.Repeat)
                .JumpTo(startDate)
                .Until(endDate);

            if (values == null) yield break;

            foreach (var date in values.Dates(true))
            {
                yield return date;
            }
        }

        /// <summary>
        /// Returns the first set flag in the order First, Second, Third, Fourth, Last, treating
        /// null as unset, so First and Last both set gives First; with none set it returns None.
        /// </summary>
        private static MonthlySpecificDatePartOne WeekInMonthSelection(this Scheduler scheduler)
        {
            return !scheduler.First.GetValueOrDefault() ? (!scheduler.Second.GetValueOrDefault() ? (!scheduler.Third.GetValueOrDefault()
                                                     ? (!scheduler.Fourth.GetValueOrDefault() ?
                                                     (!scheduler.Last.GetValueOrDefault() ? 
                                                        MonthlySpecificDatePartOne.None : MonthlySpecificDatePartOne.Last) : MonthlySpecificDatePartOne.Fourth)
                                                     : MonthlySpecificDatePartOne.Third) : MonthlySpecificDatePartOne.Second) : MonthlySpecificDatePartOne.First;
        }

        /// <summary>
        /// Same settings choice as the daily generator; the chosen days go in as the ascending list
        /// from GetDayOfMonths passed through ToSelection, together with Repeat.
        /// </summary>
        private static IEnumerable<DateTime> GetMonthlyByDateOccurrencies(this Scheduler scheduler, DateTime startDate, DateTime endDate)
        {
            MonthlyRecurrenceSettings settings = null;

            if (scheduler.EndType == EndType.NoOfOccurency && scheduler.After > 0)
            {
                settings = new MonthlyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.After ?? 0);
            }
            else if ((scheduler.EndType == EndType.NoEndDate || (scheduler.EndType == EndType.EndDate 
                && scheduler.EndDate > scheduler.GetRecurrenceStartDate())))
            {
                settings = new MonthlyRecurrenceSettings(scheduler.GetRecurrenceStartDate(), scheduler.GetRecurrenceEndDate(endDate));
            }

            var values = settings?
                .GetValues(scheduler.GetDayOfMonths().ToSelection(), scheduler.Repeat)
                .JumpTo(startDate)
                .Until(endDate);

            // values is null only when no settings were built, which ends the sequence with no
            // dates.
            if (values == null) yield break;

            foreach (var date in values.Dates(true))
            {
                yield return date;
            }
        }

    }
}
