/*
 * Status filter flags in which Inactive is zero, so a field left at its default reads as Inactive.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Enums
{
    [Flags]
    public enum EntityStatus
    {
        Active = 1,
        Inactive = 0,
        Both = 2
    }
}
