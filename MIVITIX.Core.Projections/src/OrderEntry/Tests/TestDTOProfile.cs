/*
 * Registers a two-way AutoMapper map between the Test entity and TestDTO, matching members by name
 * in both directions.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestDTOProfile : Profile
    {
        public TestDTOProfile()
        {
            CreateMap<Test, TestDTO>()
           .ReverseMap();
        }
    }

}
