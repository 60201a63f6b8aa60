using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    /// <summary>
    /// All is 1 + 2 + 4 + 8 + 16 + 32 + 64 = 127. None (0) is the default.
    /// </summary>
    [Flags]
    public enum OrderStatus
    {
        None = 0,
        Pending = 1,
        Unreleased = 2,
        PartiallyReleased = 4,
        Partial = 8,
        Final = 16,
        Canceled = 32,
        Preliminary = 64,
        All= Pending|  Unreleased | PartiallyReleased| Partial| Final| Canceled|Preliminary
    }
}
