/*
 * Maps the link entity between a CPT code and a billing modifier rule to its DTO and back, with
 * paired key comparisons so that collections are matched item by item.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;

using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Extensions;


namespace MIVITIX.Core.Projections.Billing.CptCodes
{
    /// <summary>
    /// The key names differ between the two sides: a DTO with CptCodeId 5 and BillingModifierRuleId
    /// 9 matches the entity with BillingCptCodeId 5 and ModifierRuleId 9.
    /// </summary>
    public class M2MBillingCptCodeModiferRuleDTOProfile : Profile
    {
        public M2MBillingCptCodeModiferRuleDTOProfile()
        {
            // The forward map flattens the linked code's Code, Name and Active onto the DTO. The
            // reverse map sets only the two foreign keys, ignores Id and both navigations, and
            // skips null DTO members.
            CreateMap<M2MBillingModifierRuleCptCode, M2MBillingCptCodeModifierRuleDTO>()
            .ForMember(x => x.Code, x => x.MapFrom(c => c.CptCode.Code))
            .ForMember(x => x.Name, x => x.MapFrom(c => c.CptCode.Name))
            .ForMember(x => x.CptCodeActive, x => x.MapFrom(c => c.CptCode.Active))
            .EqualityComparison((src, dest) => src.BillingCptCodeId == dest.CptCodeId && src.ModifierRuleId == dest.BillingModifierRuleId)
            .ReverseMap()
              .ForMember(x => x.Id, x => x.Ignore())
              .ForMember(x => x.CptCode, x => x.Ignore())
              .ForMember(x => x.BillingCptCodeId, x => x.MapFrom(c => c.CptCodeId))
              .ForMember(x => x.ModifierRule, x => x.Ignore())
              .ForMember(x => x.ModifierRuleId, x => x.MapFrom(t => t.BillingModifierRuleId))
            .EqualityComparison((src, dest) => src.CptCodeId == dest.BillingCptCodeId && src.BillingModifierRuleId == dest.ModifierRuleId)
            .ForAllMembers(opts => opts.Condition((src, dest, srcMember) => srcMember != null));
        }
    }
}
