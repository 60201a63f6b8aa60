/*
 * Order category states. The first four take implicit values 0 to 3 and the rest are explicit, 4
 * to 15, so Pending is the zero default.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum OrderCategoryStatus
    {
        Pending,
        Preliminary,
        Canceled,
        Final,
        All = 4,
        FinalResult = 5,
        None = 6,
        ON_HOLD = 7,
        ON_SCHEDULE = 8,
        Open = 9,
        Others = 10,
        Release = 11,
        ReportInPart = 12,
        VALIDATE = 13,
        Verified = 14,
        Void = 15
    }
}
