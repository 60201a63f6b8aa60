/*
 * Microbiology autovalidation rule with Type set to Microbiology. It adds a delta-check ignore
 * flag, preliminary, final and sensitivity flags, microbiology alpha clinical ranges, organisms
 * and culture quantities.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

public class AutovalidationRuleMicrobiology : AutovalidationRule
{
    /// <summary>
    /// The base constructor runs first and creates only the four inherited collections, so
    /// ClinicalRanges, Organisms and CultureQuantities here start null.
    /// </summary>
    public AutovalidationRuleMicrobiology()
    {
        Type = TestType.Microbiology;
    }

    public bool IgnoreDeltaCheck { get; set; }

    public virtual ICollection<ClinicalRangeAlphaMicro> ClinicalRanges { get; set; }

    public bool PreliminaryResult { get; set; }
    public bool FinalResult { get; set; }
    public bool HasSensitivity { get; set; }

    public virtual ICollection<Organism> Organisms { get; set; }
    public virtual ICollection<CultureQuantity> CultureQuantities { get; set; }
}
