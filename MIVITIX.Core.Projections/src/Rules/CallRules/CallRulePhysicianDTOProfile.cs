/*
 * Maps the join entity linking a call rule to a physician onto its DTO, exposing both sides by
 * their key values together with the entry's Order.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Projections.Rules.CallRules
{
    public class CallRulePhysicianDTOProfile : Profile
    {
        /// <summary>
        /// The DTO's CallRule and Physician members receive CallRuleId and PhysicianId, so the DTO
        /// refers to both sides only by key, and Order is copied as is.
        /// </summary>
        public CallRulePhysicianDTOProfile()
        {
            // M2MCallRulePhysician -> CallRulePhysicianDTO
            _ = CreateMap<M2MCallRulePhysician, CallRulePhysicianDTO>()
                .ForMember(x => x.CallRule, x => x.MapFrom(c => c.CallRuleId))
                .ForMember(x => x.Order, x => x.MapFrom(c => c.Order))
                .ForMember(x => x.Physician, x => x.MapFrom(c => c.PhysicianId));
        }
    }
}
