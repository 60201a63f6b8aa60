using System;

namespace MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence
{
    // The schedule enums. Where the editor and the settings name one value twice (the Spanish
    // names, EndByDate for SpecificDate, ...), the second name is an alias of the same value.

    /// <summary>
    /// Kind of schedule; the first character of a SeriesInfo (see RecurrenceHelper).
    /// </summary>
    public enum RecurrenceType
    {
        Minutely = 'T',
        Hourly = 'H',
        Daily = 'D',
        Weekly = 'W',
        Monthly = 'M'
    }

    /// <summary>
    /// How a recurrence ends.
    /// </summary>
    public enum EndDateType
    {
        NotDefined = 0,
        NoEndDate = 1,
        EndDateNotSpecified = NoEndDate,
        SpecificDate = 2,
        EndByDate = SpecificDate,
        NumberOfOccurrences = 3,
        Occurrent = NumberOfOccurrences,
        EndByAfterXOccurrence = NumberOfOccurrences
    }

    public enum MinutelyRegenType
    {
        OnEveryXMinutes = 0,
        CadaMinutos = OnEveryXMinutes,
        OnEveryWeekdayMinutes = 1
    }

    public enum HourlyRegenType
    {
        OnEveryXHours = 0,
        CadaHoras = OnEveryXHours,
        OnEveryWeekdayHours = 1
    }

    public enum DailyRegenType
    {
        OnEveryXDays = 0,
        CadaDiaFrecuencia = OnEveryXDays,
        OnEveryWeekday = 1
    }

    public enum WeeklyRegenType
    {
        OnEveryXWeeks = 0
    }

    public enum MonthlyRegenType
    {
        /// <summary>On the selected days of the month (1 to 31).</summary>
        OnSpecificDayOfMonth = 0,
        SpecifiedDaysMonths = OnSpecificDayOfMonth,

        /// <summary>On an ordinal day of the month, e.g. the second Monday.</summary>
        OnCustomDateFormat = 1,
        SpecifiedMonthDay = OnCustomDateFormat
    }

    /// <summary>
    /// Length, in minutes, of the step of a weekday-only recurrence (WeekdayIntervalEnumerator).
    /// </summary>
    public enum WeekdayIntervalType
    {
        Minute = 1,
        Hour = 60,
        Day = 1440
    }

    /// <summary>
    /// Which occurrence in the month: the editor stores its list index + 1.
    /// </summary>
    public enum MonthlySpecificDatePartOne
    {
        None = 0,
        WhenRule = None,
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5
    }

    /// <summary>
    /// What is taken in that week: any day, a weekday, a weekend day or the checked week days.
    /// The values combine bit by bit (EnumExtensions.GetFlags splits them); the schedule
    /// description prints each one by name, so each value has one name and there is no [Flags].
    /// </summary>
    public enum MonthlySpecificDatePartTwo
    {
        None = 0,
        NotSet = None,
        Day = 1 << 0,
        Weekday = 1 << 1,
        WeekendDay = 1 << 2,
        Sunday = 1 << 3,
        Monday = 1 << 4,
        Tuesday = 1 << 5,
        Wednesday = 1 << 6,
        Thursday = 1 << 7,
        Friday = 1 << 8,
        Saturday = 1 << 9
    }

    [Flags]
    public enum SelectedDayOfWeekValues
    {
        None = 0,
        NotSet = None,
        Sunday = 1 << 0,
        Domingo = Sunday,
        Monday = 1 << 1,
        Lunes = Monday,
        Tuesday = 1 << 2,
        Martes = Tuesday,
        Wednesday = 1 << 3,
        Miercoles = Wednesday,
        Thursday = 1 << 4,
        Jueves = Thursday,
        Friday = 1 << 5,
        Viernes = Friday,
        Saturday = 1 << 6,
        Sabado = Saturday
    }

    [Flags]
    public enum SelectedDayOfMonthValues
    {
        None = 0,
        NotSet = None,
        D01 = 1 << 0,
        D02 = 1 << 1,
        D03 = 1 << 2,
        D04 = 1 << 3,
        D05 = 1 << 4,
        D06 = 1 << 5,
        D07 = 1 << 6,
        D08 = 1 << 7,
        D09 = 1 << 8,
        D10 = 1 << 9,
        D11 = 1 << 10,
        D12 = 1 << 11,
        D13 = 1 << 12,
        D14 = 1 << 13,
        D15 = 1 << 14,
        D16 = 1 << 15,
        D17 = 1 << 16,
        D18 = 1 << 17,
        D19 = 1 << 18,
        D20 = 1 << 19,
        D21 = 1 << 20,
        D22 = 1 << 21,
        D23 = 1 << 22,
        D24 = 1 << 23,
        D25 = 1 << 24,
        D26 = 1 << 25,
        D27 = 1 << 26,
        D28 = 1 << 27,
        D29 = 1 << 28,
        D30 = 1 << 29,
        D31 = 1 << 30
    }
}
