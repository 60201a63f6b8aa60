/*
 * Middle level of the comparison tree: one organism, its optional culture quantity and its
 * antibiotic interpretations. The antibiotic list starts empty.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison
{
    public class OrganismFinalResultComparisonDTO : LISDTO
    {
        public OrganismFinalResultComparisonDTO()
        {
            Antibiotics = new List<AntibioticFinalResultComparisonDTO>();
        }

        public int OrganismId { get; set; }
        public int? CultureQuantityId { get; set; }
        public List<AntibioticFinalResultComparisonDTO> Antibiotics { get; set; }
    }
}
