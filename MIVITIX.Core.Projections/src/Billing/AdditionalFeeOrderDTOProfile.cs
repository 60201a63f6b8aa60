/*
 * Registers one AutoMapper map from M2MBillingAditionalFeeOrder to AdditionalFeeOrderDTO, so
 * same-named members are copied by AutoMapper's default convention.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

namespace MIVITIX.Core.Projections.Billing
{
    public class AdditionalFeeOrderDTOProfile : Profile
    {
        public AdditionalFeeOrderDTOProfile()
        {
            CreateMap<M2MBillingAditionalFeeOrder, AdditionalFeeOrderDTO>();
        }
    }

}
