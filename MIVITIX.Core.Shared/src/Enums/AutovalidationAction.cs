/*
 * None is bit value 1 rather than zero, so All (14) does not include it; members after All are
 * multiples of 16, from 16 to 96.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum AutovalidationAction
    {
        None = 1 << 0,
        Review = 1 << 1,
        Release = 1 << 2,
        Update = 1 << 3,
        All = Review | Release | Update,
        AcknowledgeOnSave = 1 << 4,
        Always = 2 << 4,
        NotSelected = 3 << 4,
        OnlyOnce = 4 << 4,
        ValidateIfResultPreviousStatusIsValidated = 5 << 4,
        ValidateOnSave = 6 << 4
    }
}
