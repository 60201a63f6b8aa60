/*
 * Defines a two-way AutoMapper map between M2MBillingAditionalFeeCptCode and its DTO. Toward the
 * DTO, code details are flattened from the linked CptCode and the fee id is renamed. Back toward
 * the entity, only the two id values are set, so the DTO's copied details never reach the entity.
 */
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using AutoMapper;

namespace MIVITIX.Core.Projections.Billing.CptCodes
{
    public class M2MBillingCptCodeAdditionalFeeDTOProfile : Profile
    {
        public M2MBillingCptCodeAdditionalFeeDTOProfile()
        {
            CreateMap<M2MBillingAditionalFeeCptCode, M2MBillingCptCodeAdditionalFeeDTO>()
                .ForMember(x => x.Code, opt => opt.MapFrom(p => p.CptCode.Code))
                .ForMember(x => x.Name, opt => opt.MapFrom(p => p.CptCode.Name))
                .ForMember(x => x.Price, opt => opt.MapFrom(p => p.CptCode.Price))
                .ForMember(x => x.AdditionalFeeId, opt => opt.MapFrom(p => p.BillingAditionalFeeId))
                .ReverseMap()
                .ForMember(x => x.BillingCptCodeId, opt => opt.MapFrom(p => p.BillingCptCodeId))
                .ForMember(x => x.CptCode, opt => opt.Ignore())
                .ForMember(x => x.BillingAditionalFeeId, opt => opt.MapFrom(p => p.AdditionalFeeId))
                .ForMember(x => x.BillingAditionalFee, opt => opt.Ignore());
        }
    }
}
