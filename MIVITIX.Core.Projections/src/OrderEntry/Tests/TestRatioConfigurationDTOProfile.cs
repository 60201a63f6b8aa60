/*
 * Two-way AutoMapper map between TestWithoutRelationsDTO and TestRatioConfigurationDTO that copies
 * same-named members and involves no entity.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestRatioConfigurationDTOProfile : Profile
    {
        public TestRatioConfigurationDTOProfile()
        {
            CreateMap<TestWithoutRelationsDTO, TestRatioConfigurationDTO>()
           .ReverseMap();
        }
    }

}
