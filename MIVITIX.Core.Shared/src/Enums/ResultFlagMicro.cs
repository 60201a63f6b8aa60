using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Flag given to a microbiology result.
    /// </summary>
    [Flags]
    public enum ResultFlagMicro
    {
        None = 0,
        Delta = 1 << 0,
        Equal = 1 << 1,
        For = 1 << 2,
        NotApplicable = 1 << 3,
        Nothing = 1 << 4,
        NotSet = 1 << 5,
        OP = 1 << 6,
        Positive = 1 << 7,
        ValueToString = 1 << 8
    }
}
