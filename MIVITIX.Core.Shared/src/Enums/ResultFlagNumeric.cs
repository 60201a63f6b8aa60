using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Flag given to a numeric result from its ranges.
    /// </summary>
    [Flags]
    public enum ResultFlagNumeric : long
    {
        None = 0,
        Abnormal = 1L << 0,
        ABS = 1L << 1,
        Alert = 1L << 2,
        Any = 1L << 3,
        Borderline = 1L << 4,
        Critical = 1L << 5,
        CriticalFrom = 1L << 6,
        CriticalHigh = 1L << 7,
        CriticalLow = 1L << 8,
        CriticalThresholdValue = 1L << 9,
        CriticalTo = 1L << 10,
        Final = 1L << 11,
        Flagged = 1L << 12,
        GreaterThanCritical = 1L << 13,
        GreaterThanNormal = 1L << 14,
        HIGH = High,
        High = 1L << 15,
        HighAlert = 1L << 16,
        HighCritical = 1L << 17,
        HighDiagnosticAlerts = 1L << 18,
        HigherPanicRange = 1L << 19,
        HigherThanRefValue = 1L << 20,
        HighPanicLimit = 1L << 21,
        HighPanicRange = 1L << 22,
        Inconclusive = 1L << 23,
        InRange = 1L << 24,
        InvalidReflex = 1L << 25,
        Low = 1L << 26,
        LowAlert = 1L << 27,
        LowCritical = 1L << 28,
        LowDiagnosticAlerts = 1L << 29,
        LowerThanCritical = 1L << 30,
        LowerThanNormal = 1L << 31,
        LowerThanRefValue = 1L << 32,
        LowPanicLimit = 1L << 33,
        NA = 1L << 34,
        Negative = 1L << 35,
        NoFlag = 1L << 36,
        Non = 1L << 37,
        NoRangesFound = 1L << 38,
        Normal = 1L << 39,
        NormalBetween = 1L << 40,
        NormalRange = 1L << 41,
        NotApplicable = 1L << 42,
        NotDefinedCriteria = 1L << 43,
        NotEstablished = 1L << 44,
        NotSet = 1L << 45,
        NotSpecified = 1L << 46,
        NR = 1L << 47,
        OOR = 1L << 48,
        Positive = 1L << 49,
        RFA_NORANGE = 1L << 50,
        Undefined = 1L << 51,
        Warning = 1L << 52,
        X = 1L << 53
    }
}
