/*
 * Registers an AutoMapper map from BillingRuleCharge to BillingRuleChargeDTO that reuses the
 * Charge-to-ChargeDTO member rules through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class BillingRuleChargeDTOProfile : Profile
    {
        public BillingRuleChargeDTOProfile()
        {
            CreateMap<BillingRuleCharge, BillingRuleChargeDTO>().IncludeBase<Charge, ChargeDTO>();
        }
    }
}
