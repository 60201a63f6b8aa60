/*
 * Microbiology result for autovalidation, with organism and culture quantity ids, slow-growth and
 * preliminary-findings flags, and its runs held in MicrobiologyRuns.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology
{
    public class ResultAutovalidationMicrobiologyDTO : ResultAutovalidationDTO
    {
        public List<int> Organisms { get; set; }
        public List<int> CultureQuantities { get; set; }
        public bool SlowGrowth { get; set; }
        public bool HasPreliminaryResultFindings { get; set; }
        public List<TestRunAutovalidationMicrobiologyDTO> MicrobiologyRuns { get; set; }

        /// <summary>
        /// Each read returns a new list cast from MicrobiologyRuns, so the base RunToCheck searches
        /// these runs.
        /// </summary>
        public override List<TestRunAutovalidationDTO> Runs 
        { 
            get
            {
                return MicrobiologyRuns.Cast<TestRunAutovalidationDTO>().ToList();
            }
        }
    }
}
