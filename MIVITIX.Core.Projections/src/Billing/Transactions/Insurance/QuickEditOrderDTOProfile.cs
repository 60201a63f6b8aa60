/*
 * AutoMapper profile that converts an order-entry Order entity into a QuickEditOrderDTO, copying
 * its fields for quick order edits in insurance billing.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Billing.Transactions.Insurance
{
    public class QuickEditOrderDTOProfile : Profile
    {
        public QuickEditOrderDTOProfile( )
        {
            // Members not configured here map by matching names; only OrderId and
            // OrderCollectionDate need explicit sources, because the entity names them Id and
            // CollectionDate.
            CreateMap<Order, QuickEditOrderDTO>()
                .ForMember(x => x.OrderId, opt => opt.MapFrom(c => c.Id))
                .ForMember(x => x.OrderCollectionDate, opt => opt.MapFrom(c => c.CollectionDate))
                ;
        }
    }
}
