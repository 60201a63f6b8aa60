using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    /// <summary>
    /// Any is 1 | 2 = 3. Unknown is 4 and is not part of Any.
    /// </summary>
    [Flags]
    public enum Gender
    {
        Male = 1,
        Female = 2,
        Any = Male | Female,
        Unknown = 4
    }
}
