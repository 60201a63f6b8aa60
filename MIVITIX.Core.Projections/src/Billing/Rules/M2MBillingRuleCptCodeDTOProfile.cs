/*
 * Sets up an AutoMapper map from a billing rule's CPT code link entity to its DTO, copying Code,
 * Name and Price up from the linked CptCode.
 */
namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class M2MBillingRuleCptCodeDTOProfile : AutoMapper.Profile
    {
        public M2MBillingRuleCptCodeDTOProfile()
        {
            // Only these three members are set by hand; any other DTO members follow AutoMapper's
            // usual matching by name.
            CreateMap<Domain.Data.Entities.Billing.Rules.BillingRules.M2MBillingRuleCptCode, Core.DataTransferObjects.Billing.Rules.M2MBillingRuleCptCodeDTO>()
                .ForMember(m => m.Code, m => m.MapFrom(f => f.CptCode.Code))
                .ForMember(m => m.Name, m => m.MapFrom(f => f.CptCode.Name))
                .ForMember(m => m.Price, m => m.MapFrom(f => f.CptCode.Price));
        }
    }
}
