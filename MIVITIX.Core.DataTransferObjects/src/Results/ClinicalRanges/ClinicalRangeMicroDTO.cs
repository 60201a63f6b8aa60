/*
 * Describes a microbiology clinical range for a test: the organisms and culture quantities it
 * covers, the flag it yields, an optional MoreThanOrganisms count and a report comment.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeMicroDTO : LISDTO
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check. Assigning null
        /// to either one later undoes this.
        /// </summary>
        public ClinicalRangeMicroDTO()
        {
            Organisms = new List<OrganismDTO>();
            CultureQuantities = new List<CultureQuantityDTO>();
        }

        public int? MoreThanOrganisms { get; set; }
        public ResultFlagMicro Flag { get; set; }
        public int TestId { get; set; }
        public List<OrganismDTO> Organisms { get; set; }
        public List<CultureQuantityDTO> CultureQuantities { get; set; }
        public string ReportComment { get; set; }
    }
}
