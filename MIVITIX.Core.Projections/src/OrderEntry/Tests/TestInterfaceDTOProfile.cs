/*
 * Flattens an M2MOrderTest link into a TestInterfaceDTO in one direction only, taking result type,
 * code and body-fluid type from the linked Test and counting the link's runs.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestInterfaceDTOProfile : Profile
    {
        public TestInterfaceDTOProfile()
        {
            CreateMap<M2MOrderTest, TestInterfaceDTO>()
                .ForMember(m => m.RunsCount, m => m.MapFrom(t => t.Runs.Count))
                .ForMember(m => m.ResultType, m => m.MapFrom(t => t.Test.ResultType))
                .ForMember(m => m.TestCode, m => m.MapFrom(t => t.Test.Code))
                .ForMember(m => m.BodyFluidType, m => m.MapFrom(t => t.Test.BodyFluidType));
        }
    }
}
