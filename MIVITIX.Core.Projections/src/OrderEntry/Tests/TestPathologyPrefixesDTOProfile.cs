/*
 * Maps Test to TestPathologyPrefixesDTO and back; when a DTO is mapped back onto a Test, Active is
 * never written from it.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestPathologyPrefixesDTOProfile : Profile
    {
        public TestPathologyPrefixesDTOProfile()
        {
            CreateMap<Test, TestPathologyPrefixesDTO>()
                .ReverseMap()
                .ForMember(x => x.Active, x => x.Ignore())
                .ForAllMembers(opts => opts.Condition((src, dest, srcMember) => srcMember != null));
        }
    }

}
