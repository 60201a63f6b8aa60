/*
 * Lists, per organism, its count and prevalence for the infection-incidence section.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class IncidenceOfInfectionByOrganismDTO : EpidemiologyBaseDTO
    {
        public IEnumerable<OrganismDTO> organisms { get; set; }
    }
}
