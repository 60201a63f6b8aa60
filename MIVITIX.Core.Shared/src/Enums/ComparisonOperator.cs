/*
 * Lists comparison operators, and the Display names give the symbol text for some of them. The
 * first eight members take implicit values 0 to 7. Most of the later names are aliases that reuse
 * those numbers, so several names map to one stored value.
 */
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
        /// <summary>
        /// Explicit numbering resumes at 8, right after IsMoreThanOrEqual (7), so the implicit
        /// members above keep 0 to 7.
        /// </summary>
        AllVolume = 8,
        Between = 9,
        BetweenAnd = 10,
        /// <summary>
        /// Aliases carry no Display attribute of their own and share a number, for example
        /// GreaterThan = IsMoreThan = 1. Enum.ToString on 1 may return any of those names.
        /// </summary>
        BiggerOrEqualThan = IsMoreThanOrEqual,
        BiggerThan = IsMoreThan,
        CO_EQUAL = IsEqualsTo,
        CO_GREATER_THAN = IsMoreThan,
        CO_LESS_THAN = IsLessThan,
        Equal = IsEqualsTo,
        EqualOrGreaterThan = IsMoreThanOrEqual,
        EqualOrLessThan = IsLessThanOrEqual,
        EqualThan = IsEqualsTo,
        EqualTo = IsEqualsTo,
        Greater = IsMoreThan,
        GreaterEqual = IsMoreThanOrEqual,
        GreaterOrEqualThan = IsMoreThanOrEqual,
        GreaterThan = IsMoreThan,
        GreaterThanOrEqual = IsMoreThanOrEqual,
        GreaterThanOrEqualTo = IsMoreThanOrEqual,
        Interval = 27,
        Less = IsLessThan,
        LessEqual = IsLessThanOrEqual,
        LessOrEqualThan = IsLessThanOrEqual,
        LessThan = IsLessThan,
        LessThanOrEqual = IsLessThanOrEqual,
        LessThanOrEqualTo = IsLessThanOrEqual,
        LesserThan = IsLessThan,
        LowerThan = IsLessThan,
        LowerThanOrEqual = IsLessThanOrEqual,
        NoMatter = 37,
        NotEqualTo = 38,
        Null = 39,
        Undefined = 40
    }
}
