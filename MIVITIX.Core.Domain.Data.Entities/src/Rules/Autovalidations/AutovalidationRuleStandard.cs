/*
 * Standard autovalidation rule that compares by an Expression operator against a string Result. It
 * also holds numeric result flags, a specific cut-off flag, alpha clinical ranges and a
 * delta-check ignore flag.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

public class AutovalidationRuleStandard : AutovalidationRule
{
    /// <summary>
    /// The constructor is protected, so outside code cannot new this class directly. Type is set to
    /// Standard after the base constructor builds the collections.
    /// </summary>
    protected AutovalidationRuleStandard()
    {
        Type = TestType.Standard;
    }

    public bool IgnoreDeltaCheck { get; set; }

    public ComparisonOperator Expression { get; set; }

    public string Result { get; set; }

    public ResultFlagNumeric Flags { get; set; }

    public SpecificCutOffFlag FlagSpecificCutOff { get; set; }

    public virtual ICollection<ClinicalRangeAlpha> ClinicalRanges { get; set; }
}
