/*
 * Microbiology interpretation codes. Sensitive, Intermediate and Resistant use 2, 4 and 8 after NA
 * (1), then the values run from 9 to 23.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Values start at 1, so the default 0 matches no member.
    /// </summary>
    public enum MicrobiologyInterpretationTypeEnum
    {
        
        /// <summary>
        /// NA is the only member with a Display name, so it is the only one with separate shown
        /// text.
        /// </summary>
        [Display(Name = "N/A")]
        NA = 1,
        Sensitive = 2,
        Intermediate = 4,
        Resistant = 8,
        DoTest = 9,
        ExtendedSpectrumBetaLactamase = 10,
        Intermediate_8 = 11,
        NoResultCall = 12,
        NonBillable = 13,
        None = 14,
        NotDone = 15,
        NotReport = 16,
        Resistance = 17,
        Resistant_2 = 18,
        Sensitive_1 = 19,
        Susceptible = 20,
        ThereIsNotResistance = 21,
        Undefined = 22,
        Unknown = 23,
        /// <summary>
        /// The lower-case intermediate is an alias with the same value 4 as Intermediate.
        /// </summary>
        intermediate = Intermediate
    }
        
}
