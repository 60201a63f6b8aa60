using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    class OrderResultModelProfile : AutoMapper.Profile
    {
        public OrderResultModelProfile()
        {
            // Member rules come from the OrderResultDTO-to-OrderResultBase map, which must be
            // configured for this to work.
            CreateMap<OrderResultDTO, OrderResultModel>()
                .IncludeBase<OrderResultDTO, OrderResultBase>();
        }
    }
}
