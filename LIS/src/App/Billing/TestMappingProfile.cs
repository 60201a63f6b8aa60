/*
 * AutoMapper profile that maps TestDTO to TestItem and back, matching members by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal class TestMappingProfile : Profile
    {
        public TestMappingProfile()
        {
            CreateMap<TestDTO, TestItem>().ReverseMap();
        }
    }
}
