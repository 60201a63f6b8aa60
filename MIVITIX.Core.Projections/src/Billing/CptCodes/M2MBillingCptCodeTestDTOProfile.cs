/*
 * Maps the link between a billing CPT code and a test in both directions: forward it flattens the
 * CptCode's code, name, price and active flag, and in reverse it writes back only the two key ids.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Projections.Billing.CptCodes
{
    public class M2MBillingCptCodeTestDTOProfile : Profile
    {
        public M2MBillingCptCodeTestDTOProfile()
        {
            // Both directions match items by the BillingCptCodeId and TestId pair, so mapping a
            // collection onto an existing one updates matching items in place. In reverse, Id,
            // CptCode and Test are ignored, and a member whose source value is null is skipped.
            CreateMap<M2MBillingCptCodeTest, M2MBillingCptCodeTestDTO>()
                .ForMember(x => x.Code, x => x.MapFrom(c => c.CptCode.Code))
                .ForMember(x => x.Name, x => x.MapFrom(c => c.CptCode.Name))
                .ForMember(x => x.Price, x => x.MapFrom(c => c.CptCode.Price))
                .ForMember(x => x.CptCodeActive, x => x.MapFrom(c => c.CptCode.Active))
                .EqualityComparison((src, dest) =>
                        src.BillingCptCodeId == dest.BillingCptCodeId && src.TestId == dest.TestId)
                .ReverseMap()
                .ForMember(x => x.Id, x => x.Ignore())
                .ForMember(x => x.CptCode, x => x.Ignore())
                .ForMember(x => x.BillingCptCodeId, x => x.MapFrom(c => c.BillingCptCodeId))
                .ForMember(x => x.Test, x => x.Ignore())
                .ForMember(x => x.TestId, x => x.MapFrom(t => t.TestId))
                .EqualityComparison((src, dest) =>
                        src.BillingCptCodeId == dest.BillingCptCodeId && src.TestId == dest.TestId)
                .ForAllMembers(
                    opt => opt.Condition((src, dest, srcMember) => srcMember != null)
                    );
        }
    }
}
