/*
 * Registers an AutoMapper map from RequisitionEligibilityLogDTO to RequisitionEligibilityLog and,
 * through ReverseMap, the reverse, both using name-matching conventions.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using AutoMapper;

namespace MIVITIX.Core.Projections.Billing.Eligibility
{
    public class RequisitionEligibilityLogProfile : Profile
    {
        public RequisitionEligibilityLogProfile()
        {
            CreateMap<RequisitionEligibilityLogDTO, RequisitionEligibilityLog>()
                .ReverseMap();
        }
    }
}
