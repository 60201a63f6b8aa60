using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Comparison a reflex rule applies to a result, or the action it takes. The reflex rule
    /// settings offer the five actions by their Display names.
    /// </summary>
    public enum ReflexRuleType
    {
        Abnormal,
        [Display(Name = "Add Test")]
        AddTest,
        AlphaCode,
        AlphaMatch,
        AlphaResultToxicology,
        AnyResult,
        [Display(Name = "Cancellation")]
        Cancellation,
        ClinicalRange,
        Combination,
        [Display(Name = "Confirmation")]
        Confirmation,
        [Display(Name = "Dilution")]
        Dilution,
        Equal,
        EqualResult,
        EqualTo,
        Exactly,
        GreaterEqual,
        GreaterThan,
        GreaterThanOrEqualTo,
        GreatherOrEqual,
        GreatherThan,
        GreatThanOrEqualResult,
        GreatThanResult,
        InternalCodeAlphaBetical,
        InternalCodeComparable,
        InternalCodeMicrobiology,
        LessEqual,
        LessOrEqual,
        LessThan,
        LessThanOrEqualResult,
        LessThanOrEqualTo,
        LessThanResult,
        MicrobialResult,
        MicrobiologyAlpha,
        MicrobiologyAlphaMatch,
        MicrobiologyMatch,
        Organism,
        OrganismAndQuantity,
        OrganismFreeText,
        [Display(Name = "Rerun")]
        Rerun,
        Toxicology,
        ToxicologyClinicalRanges
    }
}
