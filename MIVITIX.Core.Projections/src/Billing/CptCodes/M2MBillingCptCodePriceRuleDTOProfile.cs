/*
 * Maps the link entity between a CPT code and a billing price rule to its DTO and back, carrying
 * the price along with the code. Items are matched in both directions on the pair of CPT code id
 * and price rule id.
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
    /// Here the key names are the same on both sides, so the pair CptCodeId 5 with
    /// BillingPriceRuleId 9 matches only an item holding those same two values.
    /// </summary>
    public class M2MBillingCptCodePriceRuleDTOProfile : Profile
    {
        public M2MBillingCptCodePriceRuleDTOProfile()
        {
            // Price is copied in both directions. The reverse map leaves Id and the CptCode and
            // BillingPriceRule navigations untouched. A null DTO member is skipped, so the entity
            // keeps its current value.
            CreateMap<M2MBillingPriceRuleCptCode, M2MBillingCptCodePriceRuleDTO>()
            .ForMember(x => x.Code, x => x.MapFrom(c => c.CptCode.Code))
            .ForMember(x => x.Name, x => x.MapFrom(c => c.CptCode.Name))
            .ForMember(x => x.Price, x => x.MapFrom(c => c.Price))
            .ForMember(x => x.CptCodeActive, x => x.MapFrom(c => c.CptCode.Active))
            .EqualityComparison((src, dest) => src.CptCodeId == dest.CptCodeId && src.BillingPriceRuleId == dest.BillingPriceRuleId)
            .ReverseMap()
              .ForMember(x => x.Id, x => x.Ignore())
              .ForMember(x => x.CptCode, x => x.Ignore())
              .ForMember(x => x.CptCodeId, x => x.MapFrom(c => c.CptCodeId))
              .ForMember(x => x.BillingPriceRule, x => x.Ignore())
              .ForMember(x => x.BillingPriceRuleId, x => x.MapFrom(t => t.BillingPriceRuleId))
            .EqualityComparison((src, dest) => src.CptCodeId == dest.CptCodeId && src.BillingPriceRuleId == dest.BillingPriceRuleId)
            .ForAllMembers(opts => opts.Condition((src, dest, srcMember) => srcMember != null));

            // The ReverseMap() was created where the equality comparison is working off the Dest being the return type of above and above being Source.
            // ForAllMembers, first argument turns to Source, second is Dest
        }
    }
}
