/*
 * Configures how AutoMapper builds a ChargeDTO from a Charge entity. The charge name becomes Name,
 * and the CPT code and price rule are flattened to their ids. The other listed members are left
 * unset.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class ChargeDTOProfile : Profile
    {
        public ChargeDTOProfile()
        {
            CreateMap<Charge, ChargeDTO>()
                .ForMember(ex => ex.Name, opt => opt.MapFrom(c => c.ChargeName))
                .ForMember(ex => ex.ParentChargeId, opt => opt.Ignore())
                .ForMember(ex => ex.ModifierForInsuranceCharge, opt => opt.Ignore())
                .ForMember(ex => ex.DiagnosisForInsuranceCharge, opt => opt.Ignore())
                .ForMember(ex => ex.CptCodeId, opt => opt.MapFrom(c => c.CptCode.Id))
                .ForMember(ex => ex.PriceRuleId, opt => opt.MapFrom(c => c.PriceRule.Id))
                .ForMember(ex => ex.InternalComments, opt => opt.Ignore())
                .ForMember(ex => ex.HasChargeChange, opt => opt.Ignore())
                .ForMember(ex => ex.HasModifiersChange, opt => opt.Ignore())
                .ForMember(ex => ex.HasDiagnosisChange, opt => opt.Ignore());

        }
    }
}
