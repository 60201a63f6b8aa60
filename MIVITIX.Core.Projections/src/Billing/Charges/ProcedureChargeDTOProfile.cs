/*
 * Sets up an AutoMapper map from procedure charges to their DTO that reuses the member setup of
 * the base Charge-to-ChargeDTO map.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class ProcedureChargeDTOProfile : Profile
    {
        public ProcedureChargeDTOProfile()
        {
            CreateMap<ProcedureCharge, ProcedureChargeDTO>()
                .IncludeBase<Charge, ChargeDTO>();
        }
    }
}
