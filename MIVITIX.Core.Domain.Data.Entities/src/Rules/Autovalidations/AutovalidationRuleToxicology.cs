/*
 * Toxicology autovalidation rule with Type set to Toxicology. It adds a double Result compared
 * through Expression, an RxVerification setting, alpha clinical ranges and a delta-check ignore
 * flag.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

public class AutovalidationRuleToxicology : AutovalidationRule
{
    public AutovalidationRuleToxicology()
    {
        Type = TestType.Toxicology;
    }
    public bool IgnoreDeltaCheck { get; set; }

    public ComparisonOperator Expression { get; set; }

    public double Result { get; set; }

    public ToxicologyRxVerification RxVerification { get; set; }

    public virtual ICollection<ClinicalRangeAlpha> ClinicalRanges { get; set; }
}
