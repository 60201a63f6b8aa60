using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Class MicrobiologyResultReflexRuleDTO.
    /// </summary>
    public class MicrobiologyResultReflexRuleDTO
    {
        /// <summary>
        /// Gets or sets the organisms.
        /// </summary>
        /// <value>The organisms.</value>
        public List <OrganismMicrobiologyFinalResultReflexRuleDTO> Organisms { get; set; }
        
    }
}
