/*
 * Standard result for autovalidation whose runs live in StandardRuns; Runs returns a new list cast
 * from them, which the base RunToCheck then searches.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard
{
    public class ResultAutovalidationStandardDTO : ResultAutovalidationDTO
    {        
        public List<TestRunAutovalidationStandardDTO> StandardRuns { get; set; }

        public override List<TestRunAutovalidationDTO> Runs 
        { 
            get
            {
                return StandardRuns.Cast<TestRunAutovalidationDTO>().ToList();
            }
        }
    }
}
