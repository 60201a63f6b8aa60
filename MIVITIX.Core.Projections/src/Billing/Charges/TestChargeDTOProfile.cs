/*
 * Maps a TestCharge entity to TestChargeDTO with no rules of its own.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class TestChargeDTOProfile: Profile
    {
        public TestChargeDTOProfile()
        {
            // IncludeBase reuses every member rule of the Charge-to-ChargeDTO map, which must be
            // configured as well.
            CreateMap<TestCharge, TestChargeDTO>()
                .IncludeBase<Charge, ChargeDTO>();
        }
    }
}
