using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// A single value can combine several change kinds, for example 1 | 4 = 5 for an add plus a
    /// scalar change.
    /// </summary>
    [Flags]
    public enum ChangeType
    {
        CollectionAdd = 1,
        CollectionDelete = 2,
        Scalar = 4,
        CollectionUpdate = 8
    }
}
