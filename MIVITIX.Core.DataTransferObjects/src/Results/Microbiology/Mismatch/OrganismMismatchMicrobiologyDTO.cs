/*
 * Middle level of the mismatch tree: an optional culture quantity and its antibiotics.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Mismatch
{
    public class OrganismMismatchMicrobiologyDTO : LISDTO
    {
        public OrganismMismatchMicrobiologyDTO()
        {
            Antibiotics = new List<AntibioticMismatchMicrobiologyDTO>();
        }

        public int? CultureQuantityId { get; set; }
        /// <summary>
        /// Starts as an empty list but is exposed only as IEnumerable.
        /// </summary>
        public IEnumerable<AntibioticMismatchMicrobiologyDTO> Antibiotics { get; set; }
    }
}
