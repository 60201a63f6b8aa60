/*
 * Message states: single bits 1 to 128, then counted codes n << 8 from 256 to 1280. The codes
 * overlap, for example Skipped (768) equals Preparation | Rejected, so compare them with equality.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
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
        Confirmed = 128,
        Preparation = 1 << 8,
        Rejected = 2 << 8,
        Skipped = 3 << 8,
        Submitted = 4 << 8,
        Undelivered = 5 << 8
    }
}
