/*
 * Maps an M2MTestTest link to TestTestDTO in one direction by member name; the profile class has
 * no modifier, so it is internal.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    class TestTestDTOProfile : Profile
    {
        public TestTestDTOProfile()
        {
            CreateMap<M2MTestTest, TestTestDTO>();
        }
    }
}
