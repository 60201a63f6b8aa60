/*
 * AutoMapper profile that turns a call-rule/contact link entity into its DTO, filling CallRule and
 * Contact with the stored key values and copying Order.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Projections.Rules.CallRules
{
    public class CallRuleContactDTOProfile : Profile
    {
        public CallRuleContactDTOProfile()
        {
            // The DTO's CallRule and Contact members receive the raw CallRuleId and ContactId, not
            // the related entities.
            CreateMap<M2MCallRuleContact, CallRuleContactDTO>()
                .ForMember(x => x.CallRule, x => x.MapFrom(c => c.CallRuleId))
                .ForMember(x => x.Order, x => x.MapFrom(c => c.Order))
                .ForMember(x => x.Contact, x => x.MapFrom(c => c.ContactId));
        }
    }
}
