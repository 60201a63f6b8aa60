/*
 * Registers the AutoMapper map from SensitivityCharge entities to SensitivityChargeDTO, reusing
 * the base Charge-to-ChargeDTO member rules.
 */
using AutoMapper;
using Charge = MIVITIX.Core.DataTransferObjects.Billing.Charges.SensitivityChargeDTO;
using ChargeBase = MIVITIX.Core.Domain.Data.Entities.Billing.Charges.Charge;
using SensitivityCharge = MIVITIX.Core.Domain.Data.Entities.Billing.Charges.SensitivityCharge;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class SensitivityChargeDTOProfile : Profile
    {
        public SensitivityChargeDTOProfile()
        {
            // IncludeBase applies the Charge-to-ChargeDTO configuration here, so that base map
            // must also be registered.
            CreateMap<SensitivityCharge, Charge>()
                .IncludeBase<ChargeBase, MIVITIX.Core.DataTransferObjects.Billing.Charges.ChargeDTO>();
        }
    }
}
