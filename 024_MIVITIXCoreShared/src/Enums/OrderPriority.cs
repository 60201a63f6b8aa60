using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    /// <summary>
    /// Values start at 2. The default 0 matches no member.
    /// </summary>
    [Flags]
    public enum OrderPriority
    {
        Preoperatory= 2,
        Routine = 4,
        Stat = 8,
        Rush = 16,
        None = 32


    }
}
