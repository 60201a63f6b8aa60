/*
 * Holds multi-drug organism incidence both per culture type and per organism.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class MultiDrugOrganismIncidenceDTO : EpidemiologyBaseDTO
    {
        public IEnumerable<OrganismCultureTypeDTO> OrganismCultureType { get; set; }
        public IEnumerable<OrganismDTO> organisms { get; set; }
    }
}
