/*
 * Maps an order-test link entity to an order-search DTO. The ids and level come from the link
 * itself, while type, result type, code, name and short name are lifted from its related Test.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class OrderSearchTestDTOProfile : Profile
    {
        public OrderSearchTestDTOProfile()
        {
            CreateMap<M2MOrderTest, OrderSearchTestDTO>()
                .ForMember(x => x.OrderId, x => x.MapFrom(c => c.OrderId))
                .ForMember(x => x.TestId, x => x.MapFrom(c => c.TestId))
                .ForMember(x => x.TestType, x => x.MapFrom(c => c.Test.Type))
                .ForMember(x => x.ResultType, x => x.MapFrom(c => c.Test.ResultType))
                .ForMember(x => x.TestCode, x => x.MapFrom(c => c.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(c => c.Test.Name))
                .ForMember(x => x.TestShortName, x => x.MapFrom(c => c.Test.ShortName))
                .ForMember(x => x.Level, x => x.MapFrom(c => c.Level));
        }
    }
}
