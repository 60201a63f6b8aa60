using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Contains and FlagIs have no Display name. None has an empty Display name, so it shows as
    /// blank text.
    /// </summary>
    public enum ComparisonOperator
    {
        [Display(Name = "<")]
        IsLessThan,
        [Display(Name = ">")]
        IsMoreThan,
        [Display(Name = "=")]
        IsEqualsTo,
        Contains,
        FlagIs,
        [Display(Name="")]
        None,
        [Display(Name ="<=")]
        IsLessThanOrEqual,
        [Display(Name =">=")]
        IsMoreThanOrEqual,
        
    }
}
