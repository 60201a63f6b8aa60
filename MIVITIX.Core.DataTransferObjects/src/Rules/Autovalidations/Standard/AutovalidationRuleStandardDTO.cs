/*
 * Standard autovalidation rule; its constructor sets Type to NumericDecimal. It adds a delta-check
 * skip, a comparison operator against a Result string, numeric flags, a specific cutoff flag, and
 * clinical range ids with their loaded data.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard
{
    public class AutovalidationRuleStandardDTO : AutovalidationRuleDTO
    {
        public AutovalidationRuleStandardDTO()
        {
            Type = TestType.NumericDecimal;
        }
        public bool IgnoreDeltaCheck { get; set; }
        public ComparisonOperator Expression { get; set; }
        public string Result { get; set; }
        public ResultFlagNumeric Flags { get; set; }
        public SpecificCutOffFlag FlagSpecificCutOff { get; set; }
        public List<int> ClinicalRanges { get; set; }
        public List<ClinicalRangeAlphaDTO> ClinicalRangesData { get; set; }
    }
}
