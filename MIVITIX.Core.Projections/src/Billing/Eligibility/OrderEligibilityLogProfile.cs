/*
 * Registers an AutoMapper map from OrderEligibilityLogDTO to OrderEligibilityLog and, through
 * ReverseMap, back, both by matching member names.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using AutoMapper;

namespace MIVITIX.Core.Projections.Billing.Eligibility
{
    public class OrderEligibilityLogProfile : Profile
    {
        public OrderEligibilityLogProfile()
        {
            CreateMap<OrderEligibilityLogDTO, OrderEligibilityLog>()
                .ReverseMap();
        }
    }
}
