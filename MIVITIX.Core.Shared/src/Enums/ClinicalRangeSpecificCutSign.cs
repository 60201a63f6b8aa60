/*
 * Comparison signs for a clinical range cut-off. The first five take implicit values 0 to 4 and
 * carry a Display name holding the symbol. Members from 5 on have no Display attribute, so reading
 * their Display name gives null.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    public enum ClinicalRangeSpecificCutSign
    {
        [Display (Name = "<")]
        LessThan,

        [Display (Name = ">")]
        GreaterThan,

        [Display (Name = "<=")]
        LessThanOrEqual,

        [Display (Name = ">=")]
        GreaterThanOrEqual,

        [Display (Name = "=")]
        Equal,
        /// <summary>
        /// Explicit numbering resumes at 5, directly after Equal's implicit 4, so every value stays
        /// distinct.
        /// </summary>
        CRFS_EQUAL = 5,
        CRFS_GREATER_THAN = 6,
        CRFS_GREATER_THAN_OR_EQUAL = 7,
        CRFS_LESS_THAN = 8,
        CRFS_LESS_THAN_OR_EQUAL = 9,
        Greater = 10,
        GreaterThanEqual = 11,
        GreaterThanEquals = 12,
        Greq = 13,
        Less = 14,
        LessThanEqual = 15,
        LessThanEquals = 16,
        Lesseq = 17,
        LesserThan = 18,
        LesserThanOrEqual = 19
    }
}
