using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Enums
{
    /// <summary>
    /// The days of the week a schedule runs on, any together.
    /// </summary>
    [Flags]
    public enum DayOfWeek
    {
        Sunday = 1 << 0,
        Monday = 1 << 1,
        Tuesday = 1 << 2,
        Wednesday = 1 << 3,
        Thursday = 1 << 4,
        Friday = 1 << 5,
        Saturday = 1 << 6
    }

    /// <summary>
    /// The days of the month a schedule runs on, any together.
    /// </summary>
    [Flags]
    public enum DayOfMonth
    {
        First = 1 << 0,
        Second = 1 << 1,
        Third = 1 << 2,
        Fourth = 1 << 3,
        Fifth = 1 << 4,
        Sixth = 1 << 5,
        Seventh = 1 << 6,
        Eighth = 1 << 7,
        Ninth = 1 << 8,
        Tenth = 1 << 9,
        Eleventh = 1 << 10,
        Twelfth = 1 << 11,
        Thirteenth = 1 << 12,
        Fourteenth = 1 << 13,
        Fiveteenth = 1 << 14,
        Sixteenth = 1 << 15,
        Seventeenth = 1 << 16,
        Eighteenth = 1 << 17,
        Nineteenth = 1 << 18,
        Twentieth = 1 << 19,
        TwentyFirst = 1 << 20,
        TwentySecond = 1 << 21,
        TwentyThird = 1 << 22,
        TwentyFourth = 1 << 23,
        TwentyFifth = 1 << 24,
        TwentySixth = 1 << 25,
        TwentySeventh = 1 << 26,
        TwentyEighth = 1 << 27,
        TwentyNinth = 1 << 28,
        Thirtieth = 1 << 29,
        ThirtyFirst = 1 << 30
    }

    /// <summary>
    /// Which occurrence of a weekday in the month; zero is none.
    /// </summary>
    public enum DayOcurrence
    {
        First = 1,
        Second,
        Third,
        Fourth,
        Last
    }
}
