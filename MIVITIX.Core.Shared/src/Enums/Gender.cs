/*
 * Gender flags: Male and Female combine into Any, and the later names use multiples of 8 (n << 3)
 * above the low bits.
 */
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
        Unknown = 4,
        Both = 1 << 3,
        F = 2 << 3,
        /// <summary>
        /// FEMALE and MALE are aliases of Female (2) and Male (1).
        /// </summary>
        FEMALE = Female,
        Femenino = 4 << 3,
        ICantCheckMyGender = 5 << 3,
        Indeterminado = 6 << 3,
        M = 7 << 3,
        MALE = Male,
        Masculino = 8 << 3,
        NA = 9 << 3,
        /// <summary>
        /// None is 0, so HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        O = 11 << 3,
        Other = 12 << 3,
        StringEmpty = 13 << 3,
        Undefined = 14 << 3,
        Unspecified = 15 << 3
    }
}
