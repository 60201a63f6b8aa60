/*
 * Change kinds in a [Flags] enum. The low four bits are single flags, while the values from bit 4
 * upward are counted codes, not independent bits.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum ChangeType
    {
        CollectionAdd = 1,
        CollectionDelete = 2,
        Scalar = 4,
        CollectionUpdate = 8,
        /// <summary>
        /// From here the values are n &lt;&lt; 4. For example, Added is 3 &lt;&lt; 4 = 48, which
        /// equals Add | AddChange (16 | 32), so HasFlag(Add) is true for Added. Compare these
        /// members with equality.
        /// </summary>
        Add = 1 << 4,
        AddChange = 2 << 4,
        Added = 3 << 4,
        Addition = 4 << 4,
        Create = 5 << 4,
        Delete = 6 << 4,
        Deleted = 7 << 4,
        Insert = 8 << 4,
        Modify = 9 << 4,
        Removal = 10 << 4,
        Remove = 11 << 4,
        Removed = 12 << 4,
        Update = 13 << 4,
        UpdateMultiprofilePanelValue = 14 << 4,
        Updated = 15 << 4,
        CollectionAddChange = 1 << 8,
        CollectionDeleteChange = 2 << 8,
        Results = 3 << 8
    }
}
