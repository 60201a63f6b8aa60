/*
 * Sets turnaround time limits in days, hours and minutes for stat and routine orders. It also
 * holds hours and minutes in advance, a reference date as text and a day interval.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class TATViolationDTO
    {
        public int StatDays { get; set; }

        public int StatHours { get; set; }

        public int StatMinutes { get; set; }

        public int RoutineDays { get; set; }

        public int RoutineHours { get; set; }

        public int RoutineMinutes { get; set; }

        public int HoursInAdvance { get; set; }

        public int MinutesInAdvance { get; set; }

        public string ReferenceDate { get; set; }

        public int DayInterval { get; set; }
    }
}
