using System;

namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// Weekly hours (business hours, call hours, schedules): for each day whether it is on and
    /// from when to when. A new range covers every day from 00:00:00 to 23:59:59.
    /// </summary>
    public class TimeRange
    {
        public TimeRange()
        {
            MondayStart = TuesdayStart = WednesdayStart = ThursdayStart = FridayStart = SaturdayStart = SundayStart =
                new TimeSpan(hours: 0, minutes: 0, seconds: 0);
            MondayEnd = TuesdayEnd = WednesdayEnd = ThursdayEnd = FridayEnd = SaturdayEnd = SundayEnd =
                new TimeSpan(hours: 23, minutes: 59, seconds: 59);
            Monday = Tuesday = Wednesday = Thursday = Friday = Saturday = Sunday = true;
        }

        public TimeSpan MondayStart { get; set; }
        public TimeSpan MondayEnd { get; set; }
        public bool Monday { get; set; }
        public TimeSpan TuesdayStart { get; set; }
        public TimeSpan TuesdayEnd { get; set; }
        public bool Tuesday { get; set; }
        public TimeSpan WednesdayStart { get; set; }
        public TimeSpan WednesdayEnd { get; set; }
        public bool Wednesday { get; set; }
        public TimeSpan ThursdayStart { get; set; }
        public TimeSpan ThursdayEnd { get; set; }
        public bool Thursday { get; set; }
        public TimeSpan FridayStart { get; set; }
        public TimeSpan FridayEnd { get; set; }
        public bool Friday { get; set; }
        public TimeSpan SaturdayStart { get; set; }
        public TimeSpan SaturdayEnd { get; set; }
        public bool Saturday { get; set; }
        public TimeSpan SundayStart { get; set; }
        public TimeSpan SundayEnd { get; set; }
        public bool Sunday { get; set; }
    }
}
