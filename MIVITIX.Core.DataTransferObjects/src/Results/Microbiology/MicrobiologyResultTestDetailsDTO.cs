/*
 * Carries the detail part of a microbiology test result: collection sites, sources, procedures,
 * preliminary findings, final organisms, both result comments, the remind-me-later flag and slow
 * growth. It has no constructor, so every list stays null until assigned.
 */
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class MicrobiologyResultTestDetailsDTO : LISDTO
    {
        public List<CollectionSiteDTO> CollectionSites { get; set; }
        public string FinalResultComment { get; set; }
        public List<FindingMicrobiologyPreliminaryResultsDTO> Findings { get; set; }
        public List<OrganismMicrobiologyFinalResultDTO> Organisms { get; set; }
        public string PreliminaryResultComment { get; set; }
        public List<OrderTestProcedureDTO> Procedures { get; set; }
        public bool RemindMeLaterFlag { get; set; }
        public List<SourceDTO> Sources { get; set; }
        public bool SlowGrowth { get; set; }
    }  
}
