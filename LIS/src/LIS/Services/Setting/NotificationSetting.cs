/*
 * Holds notification options, with defaults from the constants below: the check interval, the
 * notification type, the days before an order counts as pending for billing, and the lead time,
 * reference date and search window for TAT violations.
 */
namespace LIS.Services.Setting
{
    using global::App.Billing;
    using global::LIS.Services.Notifications;

    using MIVITIX.Core.Shared;


    internal class NotificationSetting
    {
        public NotificationSetting()
        {
            // A new instance uses a 5 interval, 1 day, a 0-hour 0-minute lead time, a 90-day
            // window and All types.
            this.TimeInterval = MinimalTimeInterval;
            this.OrderPendingForBillingDays = MinimalLimitDays;
            this.TATViolationHoursInAdvance = HoursInAdvance;
            this.TATViolationMinInAdvance = MinInAdvance;
            // The default reference date comes from a resource string.
            this.TATViolationReferenceDate = ResourceStrings.GetString2(14437);
            this.NotificationType = NotificationType.All;
            this.TATViolationDayInterval = DayInterval;
        }

        public int TimeInterval { get; set; }

        public NotificationType NotificationType { get; set; }

        public int OrderPendingForBillingDays { get; set; }

        /// <summary>
        /// Hours and minutes are stored apart and both default to 0, so by default a violation is
        /// not flagged ahead of time.
        /// </summary>
        public int TATViolationHoursInAdvance { get; set; }

        public string TATViolationReferenceDate { get; set; }

        public int TATViolationMinInAdvance { get; set; }

        /// <summary>
        /// Time span in days to use to search new violations.
        /// </summary>
        public int TATViolationDayInterval { get; set; }

        #region Default values

        public const int MinimalTimeInterval = 5;
        public const int MinimalLimitDays = 1;
        public const int HoursInAdvance = 0;
        public const int MinInAdvance = 0;
        public const string ReferenceDate = "Ordered";
        public const int DayInterval = 90;

        #endregion
    }
}
