/*
 * Maps OrganismCharge to OrganismChargeDTO. IncludeBase reuses the Charge-to-ChargeDTO rules, so
 * renamed, flattened and ignored members behave as they do for a plain charge.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class OrganismChargeDTOProfile : Profile
    {
        public OrganismChargeDTOProfile()
        {
            CreateMap<OrganismCharge, OrganismChargeDTO>().IncludeBase<Charge, ChargeDTO>();
        }
    }
}
