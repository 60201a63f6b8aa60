/*
 * Describes a weekly set of time windows in which each day has a start, an end and an enabled
 * flag. The constructor enables every day from 00:00:00 to 23:59:59, so a new instance covers the
 * whole week until a caller narrows it.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Common;

public class TimeRangeDTO
{
    public TimeRangeDTO()
    {
        MondayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        TuesdayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        WednesdayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        ThursdayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        FridayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        SaturdayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        SundayStart = new TimeSpan(hours: 0, minutes: 0, seconds: 0);

        // Ends stop at 23:59:59 rather than 24:00:00, so each default end stays below one full
        // day, and any sub-second time after 23:59:59 lies past it.
        MondayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        TuesdayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        WednesdayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        ThursdayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        FridayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        SaturdayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        SundayEnd = new TimeSpan(hours: 23, minutes: 59, seconds: 59);

        // The chained assignment sets all seven flags to true. Because assignment groups right to
        // left, the Sunday setter runs first and Monday's runs last.
        Monday = Tuesday = Wednesday = Thursday = Friday = Saturday = Sunday = true;
    }
    
    /// <summary>
    /// For each day, the start, end and flag are separate properties, and nothing checks that a
    /// start precedes its end.
    /// </summary>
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
