/*
 * Describes one organism found in a culture: its id and name, the culture quantity as text, the
 * antibiotic results for it, and whether it is marked multidrug-resistant.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Microbiology
{
    public class OrganismResultDTO
    {
        public int OrganismId { get; set; }
        public string OrganismName { get; set; }
        public string CultureQuantity { get; set; }
        public IEnumerable<AntibioticResultDTO> Antibiotics { get; set; }
        public bool MultiDrugResistant { get; set; }
    }

}
