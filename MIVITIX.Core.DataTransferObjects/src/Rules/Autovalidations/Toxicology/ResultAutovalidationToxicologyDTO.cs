/*
 * Toxicology result for autovalidation whose runs live in ToxicologyRuns; Runs returns a fresh
 * list cast from them for the base RunToCheck to search.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology
{
    public class ResultAutovalidationToxicologyDTO : ResultAutovalidationDTO
    {        
        public List<TestRunAutovalidationToxicologyDTO> ToxicologyRuns { get; set; }

        public override List<TestRunAutovalidationDTO> Runs 
        { 
            get
            {
                return ToxicologyRuns.Cast<TestRunAutovalidationDTO>().ToList();
            }
        }
    }
}
