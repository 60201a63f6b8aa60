/*
 * Maps rows of the billing orders view onto the billing order search DTO, relying wholly on
 * AutoMapper's matching of same-named members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.Projections.Search
{
    public class BillingOrderSearchDTOProfile : Profile
    {
        public BillingOrderSearchDTOProfile()
        {
            CreateMap<vwBillingOrders, BillingOrderSearchDTO>();
        }
    }
}
