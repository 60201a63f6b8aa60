/*
 * Toxicology autovalidation rule; its constructor sets Type to Toxicology. It adds a delta-check
 * skip, a comparison operator with a nullable numeric Result, a prescription verification value,
 * and clinical range ids with their loaded data.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology
{
    public class AutovalidationRuleToxicologyDTO : AutovalidationRuleDTO
    {
        public AutovalidationRuleToxicologyDTO()
        {
            Type = TestType.Toxicology;
        }
        public bool IgnoreDeltaCheck { get; set; }
        public ComparisonOperator Expression { get; set; }
        public double? Result { get; set; }
        public ToxicologyRxVerification RxVerification { get; set; }
        public List<int> ClinicalRanges { get; set; }
        public List<ClinicalRangeAlphaDTO> ClinicalRangesData { get; set; }
    }
}
