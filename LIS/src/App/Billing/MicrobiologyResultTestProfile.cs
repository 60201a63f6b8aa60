/*
 * Registers AutoMapper maps that carry microbiology test results between result DTOs and the
 * editing view model, in both directions. The first map reuses the settings of the base map from
 * ResultDTO to EditableResult. The second map turns the model's organism list into plain id lists
 * for the editable DTO. The third map copies a model into a comparison DTO.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;

namespace App.Billing
{
    class MicrobiologyResultTestProfile
        : Profile
    {
        public MicrobiologyResultTestProfile()
        {
            // The ...Source members are skipped when mapping from the DTO, so they keep whatever
            // the model already holds. In the reverse direction, each data member, from MicroFlag
            // through ClinicalRangeComment, is mapped explicitly from the model member of the same
            // name.
            CreateMap<MicrobiologyResultTestDTO, MicrobiologyResultModel>()
                .IncludeBase<ResultDTO, EditableResult>()
                .ForMember(d => d.MicroFlagSource, o => o.Ignore())
                .ForMember(d => d.RemindMeLaterFlagSource, o => o.Ignore())
                .ForMember(d => d.SourcesSource, o => o.Ignore())
                .ForMember(d => d.ProceduresSource, o => o.Ignore())
                .ForMember(d => d.CollectionSitesSource, o => o.Ignore())
                .ForMember(d => d.FindingSource, o => o.Ignore())
                .ForMember(d => d.OrganismSource, o => o.Ignore())
                .ForMember(d => d.SlowGrowthSource, o => o.Ignore())
                .ForMember(d => d.FinalResultCommentSource, o => o.Ignore())
                .ForMember(d => d.PreliminaryResultCommentSource, o => o.Ignore())
                .ReverseMap()
                .ForMember(d => d.MicroFlag, o => o.MapFrom(s => s.MicroFlag))
                .ForMember(d => d.RemindMeLaterFlag, o => o.MapFrom(s => s.RemindMeLaterFlag))
                .ForMember(d => d.Sources, o => o.MapFrom(s => s.Sources))
                .ForMember(d => d.Procedures, o => o.MapFrom(s => s.Procedures))
                .ForMember(d => d.CollectionSites, o => o.MapFrom(s => s.CollectionSites))
                .ForMember(d => d.Findings, o => o.MapFrom(s => s.Findings))
                .ForMember(d => d.Organisms, o => o.MapFrom(s => s.Organisms))
                .ForMember(d => d.SlowGrowth, o => o.MapFrom(s => s.SlowGrowth))
                .ForMember(d => d.FinalResultComment, o => o.MapFrom(s => s.FinalResultComment))
                .ForMember(d => d.PreliminaryResultComment, o => o.MapFrom(s => s.PreliminaryResultComment))
                .ForMember(d => d.ClinicalRangeComment, o => o.MapFrom(s => s.ClinicalRangeComment));

            // CultureQuantities keeps only organisms whose CultureQuantityId has a value, so it
            // can be shorter than Organisms and need not line up with it by index. For example,
            // three organisms where only one has a quantity give three ids and one quantity. The
            // reverse map ignores Organisms, so that list is not rebuilt from ids.
            CreateMap<MicrobiologyResultModel, ResultMicrobiologyEditableDTO>()
                .ForMember(d => d.Organisms,
                    o => o.MapFrom(s => s.Organisms.Select(x => x.Organism.Id)))
                .ForMember(d => d.CultureQuantities,
                    o => o.MapFrom(s => s.Organisms.Where(x => x.CultureQuantityId.HasValue).Select(x => x.CultureQuantityId)))
                .ReverseMap()
                .ForMember(d => d.Organisms,
                    o => o.Ignore())
                ;

            // One-way map in which TestName fills Name.
            CreateMap<MicrobiologyResultModel, ResultMicrobiologyComparisonDTO>()
                .ForMember(d => d.Name,
                    o => o.MapFrom(s => s.TestName));
        }
    }
}
