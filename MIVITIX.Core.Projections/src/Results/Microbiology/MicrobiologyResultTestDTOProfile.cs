/*
 * Defines an AutoMapper profile that turns an order-test entity into a microbiology result DTO. It
 * reuses the base result mapping, copies order and test identity, status and flags, and leaves
 * every collection and source-tracking member unset.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    /// <summary>
    /// AutoMapper discovers this profile through configuration scanning or explicit registration,
    /// and runs its constructor once to record the map.
    /// </summary>
    public class MicrobiologyResultTestDTOProfile : Profile
    {
        public MicrobiologyResultTestDTOProfile()
        {
            // IncludeBase needs an M2MOrderTest to ResultDTO map in the same configuration, and
            // the ForMember calls here override any base settings for the same members. OrderCode,
            // TestCode and TestName read through the Order and Test navigations. Ignored members
            // keep whatever value the DTO gives them on construction.
            CreateMap<M2MOrderTest, MicrobiologyResultTestDTO>()
                .IncludeBase<M2MOrderTest, ResultDTO>()
                .ForMember(x => x.Runs, x => x.Ignore())
                .ForMember(m => m.OrderCode, m => m.MapFrom(t => t.Order.CodeValue))
                .ForMember(m => m.TestId, m => m.MapFrom(t => t.TestId))
                .ForMember(m => m.TestCode, m => m.MapFrom(t => t.Test.Code))
                .ForMember(m => m.TestName, m => m.MapFrom(t => t.Test.Name))
                .ForMember(m => m.OrderTestId, m => m.MapFrom(t => t.Id))
                .ForMember(m => m.Status, m => m.MapFrom(t => t.Status))
                .ForMember(m => m.MicroFlag, m => m.MapFrom(t => t.MicroFlag))
                .ForMember(m => m.MicroFlagSource, m => m.Ignore())
                .ForMember(m => m.SlowGrowthSource, m => m.Ignore())
                .ForMember(m => m.Cancelled, m => m.MapFrom(t => t.Cancelled))
                .ForMember(m => m.Level, m => m.MapFrom(t => t.Level))
                .ForMember(m => m.Sources, m => m.Ignore())
                .ForMember(m => m.SourcesSource, m => m.Ignore())
                .ForMember(m => m.Procedures, m => m.Ignore())
                .ForMember(m => m.ProceduresSource, m => m.Ignore())
                .ForMember(m => m.CollectionSites, m => m.Ignore())
                .ForMember(m => m.CollectionSitesSource, m => m.Ignore())
                .ForMember(m => m.Findings, m => m.Ignore())
                .ForMember(m => m.FindingSource, m => m.Ignore())
                .ForMember(m => m.Organisms, m => m.Ignore())
                .ForMember(m => m.OrganismSource, m => m.Ignore());
        }
    }
}
