/*
 * Maps OrderResultDTO to PatientOrderDto, leaving Results unmapped and filling Comments from
 * ReportComment instead of a same-named member.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    class OrderResultProfile : AutoMapper.Profile
    {
        public OrderResultProfile()
        {
            CreateMap<OrderResultDTO, PatientOrderDto>()
                .ForMember(x => x.Results, x => x.Ignore())
                .ForMember(x => x.Comments, x => x.MapFrom(src => src.ReportComment));
        }
    }
}
