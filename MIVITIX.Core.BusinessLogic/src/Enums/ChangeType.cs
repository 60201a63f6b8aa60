/*
 * Bit flags for kinds of change. Each value is a power of two, so CollectionAdd | Scalar combines
 * to 5.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Enums
{
    [Flags]
    public enum ChangeType
    {
        CollectionAdd = 1,
        CollectionDelete = 2,
        Scalar = 4
    }
}
