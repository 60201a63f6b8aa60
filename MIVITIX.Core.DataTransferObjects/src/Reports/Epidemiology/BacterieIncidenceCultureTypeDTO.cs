/*
 * Pairs the inherited client with a sequence of organism and culture-type entries.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class BacterieIncidenceCultureTypeDTO : EpidemiologyBaseDTO
    {
        public IEnumerable<OrganismCultureTypeDTO> OrganismCultureType { get; set; }
    }
}
