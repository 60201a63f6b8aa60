/*
 * Holds a recurring schedule: a SchedulerType kind, a start date, integer EndType and Repeat
 * values, an optional end date and an optional After value. It also has nullable flags for the
 * seven weekdays, for First through Last, and for the 31 members C1 to C31. ToString is the only
 * logic here and turns the kind into a short display label.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common
{
    public class Scheduler : LISEntity
    {
        public SchedulerType Type { get; set; }
        public DateTime StartDate { get; set; }
        public int EndType { get; set; }
        public int Repeat { get; set; }
        public int? BeforeNotificationValue { get; set; }
        public DateTime? EndDate { get; set; }

        public int? After { get; set; }

        /// <summary>
        /// Within this class only ToString reads this flag, and only for the Hourly kind, where
        /// true switches the label to "Minute".
        /// </summary>
        public bool? IsMinute { get; set; }

        public bool? Sunday { get; set; }
        public bool? Monday { get; set; }
        public bool? Tuesday { get; set; }
        public bool? Wednesday { get; set; }
        public bool? Thursday { get; set; }
        public bool? Friday { get; set; }
        public bool? Saturday { get; set; }

        public bool? First { get; set; }
        public bool? Second { get; set; }
        public bool? Third { get; set; }
        public bool? Fourth { get; set; }
        public bool? Last { get; set; }

        public bool? C1 { get; set; }
        public bool? C2 { get; set; }
        public bool? C3 { get; set; }
        public bool? C4 { get; set; }
        public bool? C5 { get; set; }
        public bool? C6 { get; set; }
        public bool? C7 { get; set; }
        public bool? C8 { get; set; }
        public bool? C9 { get; set; }
        public bool? C10 { get; set; }
        public bool? C11 { get; set; }
        public bool? C12 { get; set; }
        public bool? C13 { get; set; }
        public bool? C14 { get; set; }
        public bool? C15 { get; set; }
        public bool? C16 { get; set; }
        public bool? C17 { get; set; }
        public bool? C18 { get; set; }
        public bool? C19 { get; set; }
        public bool? C20 { get; set; }
        public bool? C21 { get; set; }
        public bool? C22 { get; set; }
        public bool? C23 { get; set; }
        public bool? C24 { get; set; }
        public bool? C25 { get; set; }
        public bool? C26 { get; set; }
        public bool? C27 { get; set; }
        public bool? C28 { get; set; }
        public bool? C29 { get; set; }
        public bool? C30 { get; set; }
        public bool? C31 { get; set; }

        /// <summary>
        /// Maps each listed kind to a label and falls back to the base class text for any other
        /// value, such as an enum number that is not listed.
        /// </summary>
        public override string ToString()
        {
            switch (Type)
            {
                case SchedulerType.Hourly:
                    // The ?? operator binds tighter than ?:, so a null IsMinute counts as false:
                    // null or false gives "Hourly", and true gives "Minute".
                    return IsMinute ?? false ? "Minute" : "Hourly";
                case SchedulerType.Daily:
                    return "Daily";
                case SchedulerType.Weekly:
                    return "Weekly";
                case SchedulerType.Monthly:
                    return "Monthly by Day";
                // KeepNext is labeled as monthly by date, while Monthly is labeled as monthly by
                // day.
                case SchedulerType.KeepNext:
                    return "Monthly by Date";
                default:
                    return base.ToString();
            }
        }
    }
}
