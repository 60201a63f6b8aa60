/*
 * Maps a TravelFeeCharge entity to TravelFeeChargeDTO with no rules of its own.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class TravelFeeChargeDTOProfile: Profile
    {
        public TravelFeeChargeDTOProfile()
        {
            // IncludeBase applies the Charge-to-ChargeDTO member rules here, so that base map must
            // also be registered.
            CreateMap<TravelFeeCharge, TravelFeeChargeDTO>()
                .IncludeBase<Charge, ChargeDTO>();
        }
    }
}
