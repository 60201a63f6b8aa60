/*
 * Registers a two-way AutoMapper map between Test and TestAntibioticGroupsDTO, matching members by
 * name; when a DTO is mapped back onto a Test, Active is ignored and left unchanged.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests.Microbiology
{
    public class TestAntibioticGroupsDTOProfile : Profile
    {
        public TestAntibioticGroupsDTOProfile()
        {
            CreateMap<Test, TestAntibioticGroupsDTO>()
                .ReverseMap()
                .ForMember(x => x.Active, x => x.Ignore())
            ;
        }
    }
}
