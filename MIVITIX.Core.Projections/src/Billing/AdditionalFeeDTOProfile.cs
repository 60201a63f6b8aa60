/*
 * Registers one AutoMapper map from BillingAditionalFee to AdditionalFeeBasicDTO, where every
 * member is filled by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

namespace MIVITIX.Core.Projections.Billing
{
    public class AdditionalFeeDTOProfile : Profile
    {
        public AdditionalFeeDTOProfile()
        {
            CreateMap<BillingAditionalFee, AdditionalFeeBasicDTO>();
        }
    }

}
