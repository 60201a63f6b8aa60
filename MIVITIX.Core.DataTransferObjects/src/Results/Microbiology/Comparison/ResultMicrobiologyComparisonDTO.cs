/*
 * One test in the comparison tree, by id and name, with its organisms. The list starts empty, so
 * callers can add to it without a null check.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison
{
    public class ResultMicrobiologyComparisonDTO : LISDTO
    {
        public ResultMicrobiologyComparisonDTO()
        {
            Organisms = new List<OrganismFinalResultComparisonDTO>();
        }

        public int TestId { get; set; }
        public string Name { get; set; }
        public List<OrganismFinalResultComparisonDTO> Organisms { get; set; }
    }
}
