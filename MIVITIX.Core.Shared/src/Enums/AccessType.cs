/*
 * Search and Edit use the two low bits, and Full combines them into 3; the remaining members are
 * consecutive multiples of four, from Allow (4) to Write (44), above those bits.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum AccessType
    {
        None = 0,
        Search = 1 << 0,
        Edit = 1 << 1,
        Full = Search | Edit,
        Allow = 1 << 2,
        Allowed = 2 << 2,
        CanUpdate = 3 << 2,
        Deny = 4 << 2,
        Grant = 5 << 2,
        Granted = 6 << 2,
        No = 7 << 2,
        NoAccess = 8 << 2,
        NotSet = 9 << 2,
        Read = 10 << 2,
        Write = 11 << 2
    }
}
