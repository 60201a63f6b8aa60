/*
 * Transmission states numbered 0 to 8, one per member, with no aliases or gaps.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Pending is 0, the default.
    /// </summary>
    public enum LpPublisherTransmissionStatus
    {
        Pending = 0,
        Processing = 1,
        Cancelled = 2,
        Completed = 3,
        Rejected = 4,
        Error = 5,
        Failed = 6,
        New = 7,
        Timeout = 8
    }
}
