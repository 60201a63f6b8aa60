/*
 * Turns a flat scheduler record, which keeps one nullable boolean per weekday, per ordinal and per
 * day of month, into recurrence values from the recurrence settings classes, and attaches them to
 * a standing order. A Scheduler entity is first wrapped in a SchedulerDTO. ToRecurrence then picks
 * a settings class by schedule type and a constructor by end type, and calls GetValues with the
 * repeat interval and any day selection. ToStandingOrderRecurrence wraps those values with the
 * current time and the notification lead time, and ConvertToRecurrence stores the result on the
 * order only when it has a scheduler.
 */
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class SchedulerHelper
    {
        /// <summary>
        /// The entity overload only builds a DTO and delegates, so all the mapping rules live in
        /// the DTO overload below.
        /// </summary>
        public static RecurrenceValues ToRecurrence(this Scheduler scheduler) => ToRecurrence(new SchedulerDTO(scheduler));

        public static RecurrenceValues ToRecurrence(this SchedulerDTO scheduler)
        {
            // Every recognised type returns from inside its own branch; a type value not listed
            // here reaches the default and throws ArgumentOutOfRangeException.
            switch (scheduler.Type)
            {
                // A one-time schedule is still expressed as a repeating rule: minutely when
                // IsMinute is true, otherwise hourly, and a null IsMinute counts as false.
                case SchedulerType.OneTime:
                    {
                        if (scheduler.IsMinute.GetValueOrDefault())
                            switch (scheduler.EndType)
                            {
                                // EndType 1 means the rule ends after a count taken from After, so
                                // After must hold a value here or reading Value fails.
                                case 1:
                                    return new MinutelyRecurrenceSettings(
                                        scheduler.StartDate,
                                        scheduler.After!.Value).GetValues(scheduler.Repeat);

                                // EndType 2 means the rule ends at EndDate, which must then be
                                // set.
                                case 2:
                                    return new MinutelyRecurrenceSettings(
                                        scheduler.StartDate,
                                        scheduler.EndDate!.Value).GetValues(scheduler.Repeat);

                                // Any other EndType, including 0 or an unexpected number, gives a
                                // rule with only a start date and no end.
                                default:
                                    return new MinutelyRecurrenceSettings(
                                        scheduler.StartDate).GetValues(scheduler.Repeat);
                            }

                        // Reached only when IsMinute is not true, and it applies the same three
                        // end-type cases to the hourly settings.
                        switch (scheduler.EndType)
                        {
                            case 1:
                                return new HourlyRecurrenceSettings(
                                    scheduler.StartDate,
                                    scheduler.After!.Value).GetValues(scheduler.Repeat);

                            case 2:
                                return new HourlyRecurrenceSettings(
                                    scheduler.StartDate,
                                    scheduler.EndDate!.Value).GetValues(scheduler.Repeat);

                            default:
                                return new HourlyRecurrenceSettings(
                                    scheduler.StartDate).GetValues(scheduler.Repeat);
                        }
                    }

                // Daily follows the same end-type pattern and passes only the repeat interval.
                case SchedulerType.Daily:
                    switch (scheduler.EndType)
                    {
                        case 1:
                            return new DailyRecurrenceSettings(
                                scheduler.StartDate,
                                scheduler.After!.Value).GetValues(scheduler.Repeat);

                        case 2:
                            return new DailyRecurrenceSettings(
                                scheduler.StartDate,
                                scheduler.EndDate!.Value).GetValues(scheduler.Repeat);

                        default:
                            return new DailyRecurrenceSettings(
                                scheduler.StartDate).GetValues(scheduler.Repeat);
                    }

                // Weekly also passes the chosen weekdays, collected by GetDayOfWeeks and converted
                // with ToSelection; the same selection is built for each end type.
                case SchedulerType.Weekly:
                    switch (scheduler.EndType)
                    {
                        case 1:
                            return new WeeklyRecurrenceSettings(
                                scheduler.StartDate,
                                scheduler.After!.Value).GetValues(scheduler.Repeat, GetDayOfWeeks(scheduler).ToSelection());

                        case 2:
                            return new WeeklyRecurrenceSettings(
                                scheduler.StartDate,
                                scheduler.EndDate!.Value).GetValues(scheduler.Repeat, GetDayOfWeeks(scheduler).ToSelection());

                        default:
                            return new WeeklyRecurrenceSettings(
                                scheduler.StartDate).GetValues(scheduler.Repeat, GetDayOfWeeks(scheduler).ToSelection());
                    }

                case SchedulerType.Monthly:
                    {
                        // The monthly settings object is built first, so the ordinal and weekday
                        // logic below is written once and shared by all three end types.
                        MonthlyRecurrenceSettings settings;
                        switch (scheduler.EndType)
                        {
                            case 1:
                                settings = new MonthlyRecurrenceSettings(
                                    scheduler.StartDate,
                                    scheduler.After!.Value);
                                break;

                            case 2:
                                settings = new MonthlyRecurrenceSettings(
                                    scheduler.StartDate,
                                    scheduler.EndDate!.Value);
                                break;

                            default:
                                settings = new MonthlyRecurrenceSettings(
                                    scheduler.StartDate);
                                break;
                        }

                        // WhenRule stays in place when no ordinal flag is true. The flags are
                        // tested from First to Last and the first true one wins, so a record with
                        // both Second and Fourth set becomes Second.
                        var type = MonthlySpecificDatePartOne.WhenRule;
                        if (scheduler.First.GetValueOrDefault())
                            type = MonthlySpecificDatePartOne.First;
                        else if (scheduler.Second.GetValueOrDefault())
                            type = MonthlySpecificDatePartOne.Second;
                        else if (scheduler.Third.GetValueOrDefault())
                            type = MonthlySpecificDatePartOne.Third;
                        else if (scheduler.Fourth.GetValueOrDefault())
                            type = MonthlySpecificDatePartOne.Fourth;
                        else if (scheduler.Last.GetValueOrDefault())
                            type = MonthlySpecificDatePartOne.Last;

                        // This GetValues overload takes the ordinal first and the repeat interval
                        // last, unlike the weekly call; the weekdays are converted with
                        // ToPartTwoSelection rather than ToSelection.
                        return settings.GetValues(type, GetDayOfWeeks(scheduler).ToPartTwoSelection(), scheduler.Repeat);
                    }
                // SpecificDate reuses MonthlyRecurrenceSettings but selects day-of-month numbers
                // instead of an ordinal weekday, with the same three end-type cases.
                case SchedulerType.SpecificDate:
                    switch (scheduler.EndType)
                    {
                        case 1:
                            return new MonthlyRecurrenceSettings(
                                scheduler.StartDate,
                                scheduler.After!.Value).GetValues(GetDayOfMonths(scheduler).ToSelection(), scheduler.Repeat);

                        case 2:
                            return new MonthlyRecurrenceSettings(
                                scheduler.StartDate,
                                scheduler.EndDate!.Value).GetValues(GetDayOfMonths(scheduler).ToSelection(), scheduler.Repeat);

                        default:
                            return new MonthlyRecurrenceSettings(
                                scheduler.StartDate).GetValues(GetDayOfMonths(scheduler).ToSelection(), scheduler.Repeat);
                    }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds the recurrence from the entity overload, stamps LastGenerationDate with the local
        /// current time and copies BeforeNotificationValue as the notification lead time.
        /// </summary>
        public static StandingOrderRecurrence ToStandingOrderRecurrence(this Scheduler scheduler)
        {
            var notifyBeforeTime = scheduler.BeforeNotificationValue;
            return new StandingOrderRecurrence(scheduler.ToRecurrence())
            {
                LastGenerationDate = DateTime.Now,
                NotifyBeforeTime = notifyBeforeTime
            };
        }

        public static void ConvertToRecurrence(this StandingOrder standingOrder)
        {
            // Orders without a scheduler keep whatever Schedule they already have.
            if (standingOrder.Scheduler is null)
                return;

            // Overwrites any existing Schedule, so calling this again replaces the recurrence and
            // resets its generation date to now.
            standingOrder.Schedule = standingOrder.Scheduler.ToStandingOrderRecurrence();
        }

        /// <summary>
        /// Lazy iterator that yields weekdays in Sunday to Saturday order for each flag that is
        /// true, with null counting as false. It yields nothing when no flag is set, and the DTO is
        /// read only when the result is enumerated.
        /// </summary>
        private static IEnumerable<DayOfWeek> GetDayOfWeeks(SchedulerDTO scheduler)
        {
            if (scheduler.Sunday.GetValueOrDefault()) yield return DayOfWeek.Sunday;
            if (scheduler.Monday.GetValueOrDefault()) yield return DayOfWeek.Monday;
            if (scheduler.Tuesday.GetValueOrDefault()) yield return DayOfWeek.Tuesday;
            if (scheduler.Wednesday.GetValueOrDefault()) yield return DayOfWeek.Wednesday;
            if (scheduler.Thursday.GetValueOrDefault()) yield return DayOfWeek.Thursday;
            if (scheduler.Friday.GetValueOrDefault()) yield return DayOfWeek.Friday;
            if (scheduler.Saturday.GetValueOrDefault()) yield return DayOfWeek.Saturday;
        }

        /// <summary>
        /// Yields day numbers in ascending order for each C flag that is true; with only C3 and C15
        /// set it yields 3 then 15. Days 29 to 31 are returned as set, with no check against the
        /// length of any month.
        /// </summary>
        private static IEnumerable<int> GetDayOfMonths(SchedulerDTO scheduler)
        {
            if (scheduler.C1.GetValueOrDefault()) yield return 1;
            if (scheduler.C2.GetValueOrDefault()) yield return 2;
            if (scheduler.C3.GetValueOrDefault()) yield return 3;
            if (scheduler.C4.GetValueOrDefault()) yield return 4;
            if (scheduler.C5.GetValueOrDefault()) yield return 5;
            if (scheduler.C6.GetValueOrDefault()) yield return 6;
            if (scheduler.C7.GetValueOrDefault()) yield return 7;
            if (scheduler.C8.GetValueOrDefault()) yield return 8;
            if (scheduler.C9.GetValueOrDefault()) yield return 9;
            if (scheduler.C10.GetValueOrDefault()) yield return 10;
            if (scheduler.C11.GetValueOrDefault()) yield return 11;
            if (scheduler.C12.GetValueOrDefault()) yield return 12;
            if (scheduler.C13.GetValueOrDefault()) yield return 13;
            if (scheduler.C14.GetValueOrDefault()) yield return 14;
            if (scheduler.C15.GetValueOrDefault()) yield return 15;
            if (scheduler.C16.GetValueOrDefault()) yield return 16;
            if (scheduler.C17.GetValueOrDefault()) yield return 17;
            if (scheduler.C18.GetValueOrDefault()) yield return 18;
            if (scheduler.C19.GetValueOrDefault()) yield return 19;
            if (scheduler.C20.GetValueOrDefault()) yield return 20;
            if (scheduler.C21.GetValueOrDefault()) yield return 21;
            if (scheduler.C22.GetValueOrDefault()) yield return 22;
            if (scheduler.C23.GetValueOrDefault()) yield return 23;
            if (scheduler.C24.GetValueOrDefault()) yield return 24;
            if (scheduler.C25.GetValueOrDefault()) yield return 25;
            if (scheduler.C26.GetValueOrDefault()) yield return 26;
            if (scheduler.C27.GetValueOrDefault()) yield return 27;
            if (scheduler.C28.GetValueOrDefault()) yield return 28;
            if (scheduler.C29.GetValueOrDefault()) yield return 29;
            if (scheduler.C30.GetValueOrDefault()) yield return 30;
            if (scheduler.C31.GetValueOrDefault()) yield return 31;
        }
    }
}
