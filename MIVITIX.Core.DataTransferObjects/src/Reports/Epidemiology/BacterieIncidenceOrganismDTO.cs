/*
 * Pairs the inherited client with a sequence of organism entries.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class BacterieIncidenceOrganismDTO : EpidemiologyBaseDTO
    {
        public IEnumerable<OrganismDTO> organisms { get; set; }
    }
}
