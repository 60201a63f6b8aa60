using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    class OrderResultModelProfile : AutoMapper.Profile
    {
        public OrderResultModelProfile()
        {
            // The base map the IncludeBase calls here and in RunInfoProfile/MicrobiologyAlertProfile name; without it
            // LISMapper's configuration fails to seal. Results (ids on the DTO) are filled by the screens, as for PatientOrder.
            CreateMap<OrderResultDTO, OrderResultBase>()
                .ForMember(x => x.Results, opt => opt.Ignore());
            // Member rules come from the OrderResultDTO-to-OrderResultBase map, which must be
            // configured for this to work.
            CreateMap<OrderResultDTO, OrderResultModel>()
                .IncludeBase<OrderResultDTO, OrderResultBase>();
        }
    }
}
