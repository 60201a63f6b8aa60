using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Full equals Search and Edit combined, so test access with HasFlag rather than equality.
    /// </summary>
    [Flags]
    public enum AccessType
    {
        None = 0,
        Search = 1 << 0,
        Edit = 1 << 1,
        Full = Search | Edit
    }
}
