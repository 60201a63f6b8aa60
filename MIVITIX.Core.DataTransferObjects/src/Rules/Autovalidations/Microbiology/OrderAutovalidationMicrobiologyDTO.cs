/*
 * Microbiology order for autovalidation that keeps its results in MicrobiologyTests.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology
{
    public class OrderAutovalidationMicrobiologyDTO : OrderAutovalidationDTO
    {
        public List<ResultAutovalidationMicrobiologyDTO> MicrobiologyTests { get; set; }
        
        /// <summary>
        /// Each read casts MicrobiologyTests into a new list, so adding to the returned list leaves
        /// MicrobiologyTests unchanged.
        /// </summary>
        public override List<ResultAutovalidationDTO> Tests
        { 
            get
            {
                return MicrobiologyTests.Cast<ResultAutovalidationDTO>().ToList();
            }
        }
    }
}
