/*
 * Two-way map between Test and TestScheduleDTO; when a DTO is mapped back onto a Test, Active is
 * never written from it.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestScheduleDTOProfile : Profile
    {
        public TestScheduleDTOProfile()
        {
            CreateMap<Test, TestScheduleDTO>()
                .ReverseMap()
                .ForMember(x => x.Active, x => x.Ignore());
        }
    }

}
