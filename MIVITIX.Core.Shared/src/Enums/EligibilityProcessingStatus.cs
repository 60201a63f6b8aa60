/*
 * Eligibility processing states as [Flags] bits. The value 4 is unnamed, and InProcessing is 1 <<
 * 5, which is 32.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum EligibilityProcessingStatus
    {
        Pending = 1,
        Processing = 2,
        Error = 8,
        Done = 16,
        InProcessing = 1 << 5
    }
}
