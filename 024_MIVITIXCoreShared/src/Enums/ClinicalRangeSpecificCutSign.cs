using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// The Display names give the operator text shown to users. Underlying values run from 0 to 4
    /// in the order listed.
    /// </summary>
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
    }
}
