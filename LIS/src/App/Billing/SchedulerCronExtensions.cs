/*
 * Turns a scheduler's recurrence settings into a cron string, with one ToCronExpression overload
 * for the database entity and one for SchedulerDTO. Both switch on the scheduler Type and hand the
 * interval or selected days to the CronExpression builders. The entity overload wraps the entity
 * in a SchedulerDTO before calling the day mappers, so the flag-to-enum logic lives once and reads
 * only the DTO. Day selections are stored as separate boolean flags and are folded into bit-flag
 * enums with bitwise OR.
 */
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling.Hangfire;
using System;
using DayOfMonth = MIVITIX.LIS.Scheduling.Hangfire.Enums.DayOfMonth;
using DayOfWeek = MIVITIX.LIS.Scheduling.Hangfire.Enums.DayOfWeek;
using DayOcurrence = MIVITIX.LIS.Scheduling.Hangfire.Enums.DayOcurrence;
using Entities = MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal static class SchedulerCronExtensions
    {
        /// <summary>
        /// Gets cron expression for given scheduler
        /// </summary>
        /// <param name="scheduler">Scheduler</param>
        public static string ToCronExpression(this Entities.Common.Scheduler scheduler)
        {
            if (scheduler == null)
                throw new ArgumentNullException(nameof(scheduler));

            // Starting from an empty string means the session-start case falls through the switch
            // and returns "" rather than a cron expression.
            string result = "";

            switch (scheduler.Type)
            {
                case SchedulerType.EverySesionStart:
                    //Cron expression cannot be generated for session, return empty string
                    break;

                case SchedulerType.Hourly:
                    // Only an IsMinute of exactly true picks the per-minute form; false, or null
                    // if the property is nullable, gives the hourly form with the same Repeat
                    // value.
                    result = (scheduler.IsMinute == true) ? CronExpression.Minutely(scheduler.Repeat) : CronExpression.Hourly(scheduler.Repeat);
                    break;

                case SchedulerType.Daily:
                    //Repeat interval in days
                    result = CronExpression.Daily(scheduler.Repeat);
                    break;

                case SchedulerType.Weekly:
                    //Convert db flags to Daysofweek enum 
                    DayOfWeek selectedDays = MapDaysOfWeek(new SchedulerDTO(scheduler));
                    result = CronExpression.Weekly(selectedDays);
                    break;

                case SchedulerType.Monthly:
                    //Convert db flags to dayofmonth enum
                    DayOfMonth selecteDaysMonth = GetDayOfMonth(new SchedulerDTO(scheduler));
                    result = CronExpression.Monthly(scheduler.Repeat, selecteDaysMonth);
                    break;

                default:
                    // Any Type value outside the five handled cases is rejected rather than
                    // producing a string.
                    throw new ArgumentOutOfRangeException();
            }

            return result;
        }

        /// <summary>
        /// Gets cron expression for given scheduler
        /// </summary>
        /// <param name="scheduler">Scheduler</param>
        public static string ToCronExpression(this SchedulerDTO scheduler)
        {
            if (scheduler == null)
                throw new ArgumentNullException(nameof(scheduler));

            string result = "";

            switch (scheduler.Type)
            {
                case SchedulerType.EverySesionStart:
                    //Cron expression cannot be generated for session, return empty string
                    break;

                case SchedulerType.Hourly:
                    // Same choice as in the entity overload: only IsMinute == true selects the
                    // per-minute builder.
                    result = (scheduler.IsMinute == true) ? CronExpression.Minutely(scheduler.Repeat) : CronExpression.Hourly(scheduler.Repeat);
                    break;

                case SchedulerType.Daily:
                    //Repeat interval in days
                    result = CronExpression.Daily(scheduler.Repeat);
                    break;

                case SchedulerType.Weekly:
                    //Converts db flags to Daysofweek enum 
                    DayOfWeek selectedDays = MapDaysOfWeek(scheduler);
                    result = CronExpression.Weekly(selectedDays);
                    break;

                case SchedulerType.Monthly:
                    //Convert db flags to dayofmonth enum
                    DayOfMonth selecteDaysMonth = GetDayOfMonth(scheduler);
                    // Repeat is passed through unchanged alongside the combined day-of-month
                    // flags.
                    result = CronExpression.Monthly(scheduler.Repeat, selecteDaysMonth);
                    break;

                default:
                    // Unrecognised Type values throw, so callers must keep this switch in step
                    // with SchedulerType.
                    throw new ArgumentOutOfRangeException();
            }

            return result;
        }

        /// <summary>
        /// Returns the first occurrence flag that is set, checked in the order First, Second,
        /// Third, Fourth, Last. For example, Second and Last both true gives Second. If none is
        /// set, the result is 0, which is not one of the named values.
        /// </summary>
        private static DayOcurrence MapOccurrence(Entities.Common.Scheduler scheduler)
        {
            if (scheduler.First == true)
                return DayOcurrence.First;
            if (scheduler.Second == true)
                return DayOcurrence.Second;
            if (scheduler.Third == true)
                return DayOcurrence.Third;
            if (scheduler.Fourth == true)
                return DayOcurrence.Fourth;
            if (scheduler.Last == true)
                return DayOcurrence.Last;

            return 0;
        }

        /// <summary>
        /// Starts from 0, meaning no days, and ORs in one enum bit per flag that is exactly true.
        /// For example, Monday and Friday true gives Monday | Friday. A flag that is false or null
        /// adds nothing, so all-unset input returns 0.
        /// </summary>
        private static DayOfWeek MapDaysOfWeek(SchedulerDTO scheduler)
        {
            DayOfWeek result = 0;

            if (scheduler.Sunday == true)
                result |= DayOfWeek.Sunday;
            if (scheduler.Monday == true)
                result |= DayOfWeek.Monday;
            if (scheduler.Tuesday == true)
                result |= DayOfWeek.Tuesday;
            if (scheduler.Wednesday == true)
                result |= DayOfWeek.Wednesday;
            if (scheduler.Thursday == true)
                result |= DayOfWeek.Thursday;
            if (scheduler.Friday == true)
                result |= DayOfWeek.Friday;
            if (scheduler.Saturday == true)
                result |= DayOfWeek.Saturday;

            return result;
        }

        /// <summary>
        /// Folds the 31 flags C1 to C31 into one DayOfMonth bit set, with Cn mapping to the nth day
        /// member. For example, C1 and C15 true gives First | Fiveteenth. Unset or null flags
        /// contribute nothing, so no selection returns 0. This is the only public mapper here.
        /// </summary>
        public static DayOfMonth GetDayOfMonth(SchedulerDTO scheduler)
        {
            DayOfMonth result = 0;

            if (scheduler.C1 == true)
                result |= DayOfMonth.First;
            if (scheduler.C2 == true)
                result |= DayOfMonth.Second;
            if (scheduler.C3 == true)
                result |= DayOfMonth.Third;
            if (scheduler.C4 == true)
                result |= DayOfMonth.Fourth;
            if (scheduler.C5 == true)
                result |= DayOfMonth.Fifth;
            if (scheduler.C6 == true)
                result |= DayOfMonth.Sixth;
            if (scheduler.C7 == true)
                result |= DayOfMonth.Seventh;
            if (scheduler.C8 == true)
                result |= DayOfMonth.Eighth;
            if (scheduler.C9 == true)
                result |= DayOfMonth.Ninth;
            if (scheduler.C10 == true)
                result |= DayOfMonth.Tenth;
            if (scheduler.C11 == true)
                result |= DayOfMonth.Eleventh;
            if (scheduler.C12 == true)
                result |= DayOfMonth.Twelfth;
            if (scheduler.C13 == true)
                result |= DayOfMonth.Thirteenth;
            if (scheduler.C14 == true)
                result |= DayOfMonth.Fourteenth;
            if (scheduler.C15 == true)
                result |= DayOfMonth.Fiveteenth;
            if (scheduler.C16 == true)
                result |= DayOfMonth.Sixteenth;
            if (scheduler.C17 == true)
                result |= DayOfMonth.Seventeenth;
            if (scheduler.C18 == true)
                result |= DayOfMonth.Eighteenth;
            if (scheduler.C19 == true)
                result |= DayOfMonth.Nineteenth;
            if (scheduler.C20 == true)
                result |= DayOfMonth.Twentieth;
            if (scheduler.C21 == true)
                result |= DayOfMonth.TwentyFirst;
            if (scheduler.C22 == true)
                result |= DayOfMonth.TwentySecond;
            if (scheduler.C23 == true)
                result |= DayOfMonth.TwentyThird;
            if (scheduler.C24 == true)
                result |= DayOfMonth.TwentyFourth;
            if (scheduler.C25 == true)
                result |= DayOfMonth.TwentyFifth;
            if (scheduler.C26 == true)
                result |= DayOfMonth.TwentySixth;
            if (scheduler.C27 == true)
                result |= DayOfMonth.TwentySeventh;
            if (scheduler.C28 == true)
                result |= DayOfMonth.TwentyEighth;
            if (scheduler.C29 == true)
                result |= DayOfMonth.TwentyNinth;
            if (scheduler.C30 == true)
                result |= DayOfMonth.Thirtieth;
            if (scheduler.C31 == true)
                result |= DayOfMonth.ThirtyFirst;

            return result;
        }
    }
}
