/*
 * Maps an Order to the report's common OrderDTO and names every source explicitly. ReportedDate
 * takes the order's ReleasedDate, since name matching alone would not link them, and OrderId and
 * OrderCode likewise come from Id and CodeValue.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Projections.Reports
{
    class OrderDTOProfile : Profile
    {
        public OrderDTOProfile()
        {
            CreateMap<Order, OrderDTO>()
                .ForMember(x => x.OrderId, x => { x.MapFrom(c => c.Id); })
                .ForMember(x => x.OrderCode, x => { x.MapFrom(c => c.CodeValue); })
                .ForMember(x => x.OrderDate, x => { x.MapFrom(c => c.OrderDate); })
                .ForMember(x => x.CollectionDate, x => { x.MapFrom(c => c.CollectionDate); })
                .ForMember(x => x.ReportedDate, x => { x.MapFrom(c => c.ReleasedDate); })
                
            ;
        }
    }
}
