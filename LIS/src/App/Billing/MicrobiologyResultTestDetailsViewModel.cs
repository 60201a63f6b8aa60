/*
 * Holds a microbiology test's details (collection sites, findings, organisms, procedures, sources,
 * result comments and flags) and registers an AutoMapper profile that fills it from the
 * microbiology result test details DTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System.Collections.Generic;
using LIS.Express.ViewModels.Results.Microbiology;

namespace App.Billing
{
    internal class MicrobiologyTestDetails : LISDTO
    {
        public List<CollectionSiteDTO> CollectionSites { get; set; }
        public string FinalResultComment { get; set; }
        public List<FindingPreliminaryResultDetails> Findings { get; set; }
        public List<int> OrderCollectionSites { get; set; }
        public List<OrganismFinalResultDetails> Organisms { get; set; }
        public string PreliminaryResultComment { get; set; }
        public List<ProcedureAction> Procedures { get; set; }
        public bool RemindMeLaterFlag { get; set; }
        public List<SourceDTO> Sources { get; set; }
        public bool SlowGrowth { get; set; }
    }

    internal class MicrobiologyTestDetailsProfile : Profile
    {
        public MicrobiologyTestDetailsProfile()
        {
            // AutoMapper copies members by matching names; a member with no same-named source
            // keeps its default, so its list stays null, since nothing here creates the lists.
            CreateMap<MicrobiologyResultTestDetailsDTO, MicrobiologyTestDetails>();
        }
    }
}
