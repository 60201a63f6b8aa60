/*
 * Registers an AutoMapper map from an order test to its microbiology details DTO, taking comments
 * and flags from the final and preliminary results and turning many-to-many link rows into
 * collections.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Linq;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class MicrobiologyResultTestDetailsDTOProfile : Profile
    {
        public MicrobiologyResultTestDetailsDTOProfile()
        {
            CreateMap<M2MOrderTest, MicrobiologyResultTestDetailsDTO>()
                .ForMember(m => m.FinalResultComment, m =>
                {
                    m.MapFrom(t => t.MicrobiologyFinalResult.Comment);
                })
                .ForMember(m => m.PreliminaryResultComment, m =>
                {
                    m.MapFrom(t => t.MicrobiologyPreliminaryResult.Comment);
                })
                .ForMember(m => m.RemindMeLaterFlag, m =>
                {
                    // A test with no final result maps to false here, and SlowGrowth below is
                    // guarded the same way.
                    m.MapFrom(t => t.MicrobiologyFinalResult != null
                               && t.MicrobiologyFinalResult.RemindMeLaterFlag);
                })
                .ForMember(m => m.SlowGrowth, m =>
                {
                    m.MapFrom(t => t.MicrobiologyFinalResult != null
                                && t.MicrobiologyFinalResult.SlowGrowth);
                })
                .ForMember(m => m.Sources, m =>
                {
                    // Each link row is unwrapped to its Source, so the DTO holds sources rather
                    // than join rows; collection sites are unwrapped likewise.
                    m.MapFrom(t => t.M2MSourceM2MOrderTests.Select(s => s.Source));
                })
                .ForMember(m => m.Procedures, m =>
                {
                    // Procedure link rows are passed through unwrapped, so their conversion relies
                    // on the map for that link type.
                    m.MapFrom(t => t.M2MProcedureM2MOrderTests);
                })
                .ForMember(m => m.CollectionSites, m =>
                {
                    m.MapFrom(t => t.CollectionSites.Select(c => c.CollectionSite));
                })
                .ForMember(m => m.Findings, m =>
                {
                    // Findings come from the preliminary result, while organisms come from the
                    // final result.
                    m.MapFrom(t => t.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults);
                })
                .ForMember(m => m.Organisms, m =>
                {
                    m.MapFrom(t => t.MicrobiologyFinalResult.Organisms);
                });
        }
    }
}
