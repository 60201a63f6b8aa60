/*
 * Microbiology form of the autovalidation rule; its constructor fixes Type to Microbiology. It
 * adds a delta-check skip, preliminary and final result choices, a sensitivity flag, and ids of
 * clinical ranges, organisms and culture quantities, plus loaded range data.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology
{
    public class AutovalidationRuleMicrobiologyDTO : AutovalidationRuleDTO
    {
        public AutovalidationRuleMicrobiologyDTO()
        {
            Type = TestType.Microbiology;
        }
        public bool IgnoreDeltaCheck { get; set; }
        /// <summary>
        /// Unlike the base id lists, these three lists start null.
        /// </summary>
        public virtual List<int> ClinicalRanges { get; set; }
        public IEnumerable<ClinicalRangeAlphaMicroDTO> ClinicalRangesData { get; set; }
        public bool PreliminaryResult { get; set; }
        public bool FinalResult { get; set; }
        public bool HasSensitivity { get; set; }
        public virtual List<int> Organisms { get; set; }
        public virtual List<int> CultureQuantities { get; set; }
    }
}
