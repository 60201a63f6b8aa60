using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Flag given to an alphanumeric result.
    /// </summary>
    [Flags]
    public enum ResultFlagAlpha
    {
        None = 0,
        Abnormal = 1 << 0,
        Critical = 1 << 1,
        Error = 1 << 2,
        HighAlert = 1 << 3,
        HigherPanicRange = 1 << 4,
        HighPanicRange = 1 << 5,
        IncreaseCritical = 1 << 6,
        Invalid = 1 << 7,
        N = 1 << 8,
        Neutral = 1 << 9,
        Non = 1 << 10,
        Normal = 1 << 11,
        NotApplicable = 1 << 12,
        NotSet = 1 << 13,
        P1 = 1 << 14,
        Pending = 1 << 15,
        Positive = 1 << 16,
        Query = 1 << 17,
        Rejected = 1 << 18,
        Unspecified = 1 << 19
    }
}
