/*
 * Maps an Order to OrderMissingInformationDTO with no custom rules, so only AutoMapper's
 * name-matching and flattening conventions fill its members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Reports
{
    class OrderMissingInformationDTOProfile : Profile
    {
        public OrderMissingInformationDTOProfile()
        {
            CreateMap<Order, OrderMissingInformationDTO>()
            ;
        }

    }
}
