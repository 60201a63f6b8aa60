/*
 * Builds a cancelled-test DTO from an order-test link entity by copying the link's two ids and
 * flattening the linked test's code and short name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class OrderCanceledTestDTOProfile : Profile
    {
        public OrderCanceledTestDTOProfile()
        {
            // The map runs one way only, with no ReverseMap, so this profile cannot map these DTOs
            // back to M2MOrderTest.
            CreateMap<M2MOrderTest, OrderCanceledTestDTO>()
                .ForMember(x => x.OrderId, x => x.MapFrom(c => c.OrderId))
                .ForMember(x => x.TestId, x => x.MapFrom(c => c.TestId))
                .ForMember(x => x.TestCode, x => x.MapFrom(c => c.Test.Code))
                .ForMember(x => x.TestShortName, x => x.MapFrom(c => c.Test.ShortName));
        }
    }
}
