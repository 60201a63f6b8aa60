using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Outcome of checking a toxicology result against the prescribed medication.
    /// </summary>
    [Flags]
    public enum ToxicologyRxVerification : long
    {
        None = 0,
        Abnormal = 1L << 0,
        Absent = 1L << 1,
        Accepted = 1L << 2,
        Cancelled = 1L << 3,
        Concordant = 1L << 4,
        Consistent = 1L << 5,
        ConsistentWithDocumentedUse = 1L << 6,
        Denied = 1L << 7,
        Error = 1L << 8,
        InadequateData = 1L << 9,
        Inconsistent = 1L << 10,
        InconsistentWithDocumentedUse = 1L << 11,
        Invalid = 1L << 12,
        Match = 1L << 13,
        Negative = 1L << 14,
        No = 1L << 15,
        NoMatter = 1L << 16,
        NoResult = 1L << 17,
        Normal = 1L << 18,
        NoRx = 1L << 19,
        NotAccepted = 1L << 20,
        NotVerified = 1L << 21,
        NoVerifictionRanges = 1L << 22,
        NoVerified = 1L << 23,
        Positive = 1L << 24,
        Present = 1L << 25,
        Provided = 1L << 26,
        Reflex = 1L << 27,
        Rx = 1L << 28,
        Supplimental = 1L << 29,
        SupportConsistent = 1L << 30,
        SupportWeakConsistent = 1L << 31,
        Unexpected = 1L << 32,
        UnexpectedNegative = 1L << 33,
        UnexpectedPositive = 1L << 34,
        UnexpectedPositiveAndUnexpectedNegative = 1L << 35,
        Unknown = 1L << 36,
        Verified = 1L << 37,
        Warning = 1L << 38,
        Yes = 1L << 39
    }
}
