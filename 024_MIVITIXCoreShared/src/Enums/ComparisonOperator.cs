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
        AllVolume = 8,
        Between = 9,
        BetweenAnd = 10,
        BiggerOrEqualThan = 11,
        BiggerThan = 12,
        CO_EQUAL = 13,
        CO_GREATER_THAN = 14,
        CO_LESS_THAN = 15,
        Equal = 16,
        EqualOrGreaterThan = 17,
        EqualOrLessThan = 18,
        EqualThan = 19,
        EqualTo = 20,
        Greater = 21,
        GreaterEqual = 22,
        GreaterOrEqualThan = 23,
        GreaterThan = 24,
        GreaterThanOrEqual = 25,
        GreaterThanOrEqualTo = 26,
        Interval = 27,
        Less = 28,
        LessEqual = 29,
        LessOrEqualThan = 30,
        LessThan = 31,
        LessThanOrEqual = 32,
        LessThanOrEqualTo = 33,
        LesserThan = 34,
        LowerThan = 35,
        LowerThanOrEqual = 36,
        NoMatter = 37,
        NotEqualTo = 38,
        Null = 39,
        Undefined = 40
    }
}
