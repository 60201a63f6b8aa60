/*
 * Top of the mismatch tree: one test on one order with its organisms.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Mismatch
{
    public class ResultMismatchMicrobiologyDTO : LISDTO
    {
        public ResultMismatchMicrobiologyDTO()
        {
            Organisms = new List<OrganismMismatchMicrobiologyDTO>();
        }

        public int OrderId { get; set; }
        public int TestId { get; set; }
        /// <summary>
        /// Starts as an empty list, but through IEnumerable it can only be replaced, not appended
        /// to.
        /// </summary>
        public IEnumerable<OrganismMismatchMicrobiologyDTO> Organisms { get; set; }
    }
}
