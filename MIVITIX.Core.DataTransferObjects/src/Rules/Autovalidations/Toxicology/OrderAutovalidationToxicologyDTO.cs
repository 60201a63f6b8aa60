/*
 * Toxicology order for autovalidation that keeps its results in ToxicologyTests.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology
{
    public class OrderAutovalidationToxicologyDTO : OrderAutovalidationDTO
    {
        public List<ResultAutovalidationToxicologyDTO> ToxicologyTests { get; set; }
        
        /// <summary>
        /// Each read casts ToxicologyTests into a new list, so adding to the returned list leaves
        /// ToxicologyTests unchanged.
        /// </summary>
        public override List<ResultAutovalidationDTO> Tests
        { 
            get
            {
                return ToxicologyTests.Cast<ResultAutovalidationDTO>().ToList();
            }
        }
        
    }
}
