using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Status bits can combine. Each status uses its own power of two, up to 128.
    /// </summary>
    [Flags]
    public enum LpPublisherMessageStatus
    {
        Pending = 1,
        Processing = 2,
        Transmitting = 4,
        Delivered = 8,
        Cancelled = 16,
        Error = 32,
        Timeout = 64,
        Confirmed = 128
    }
}
