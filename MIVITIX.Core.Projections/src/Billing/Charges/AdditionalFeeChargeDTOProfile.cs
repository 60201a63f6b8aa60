/*
 * Registers an AutoMapper map from AdditionalFeeCharge to AdditionalFeeChargeDTO that reuses the
 * Charge-to-ChargeDTO member rules through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class AdditionalFeeChargeDTOProfile : Profile
    {
        public AdditionalFeeChargeDTOProfile()
        {
            CreateMap<AdditionalFeeCharge, AdditionalFeeChargeDTO>().IncludeBase<Charge, ChargeDTO>();
        }
    }
}
