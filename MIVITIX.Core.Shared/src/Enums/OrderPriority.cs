/*
 * Order priorities as [Flags]: single bits 2 to 32, with 1 unused, then counted codes n << 6 from
 * 64 to 512. The codes overlap, for example Empty (192) equals AM | Asap.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    [Flags]
    public enum OrderPriority
    {
        Preoperatory= 2,
        Routine = 4,
        Stat = 8,
        Rush = 16,
        None = 32,
        AM = 1 << 6,
        Asap = 2 << 6,
        Empty = 3 << 6,
        Normal = 4 << 6,
        NotSpecified = 5 << 6,
        Repeat = 6 << 6,
        Timed = 7 << 6,
        Unknown = 8 << 6
    }
}
