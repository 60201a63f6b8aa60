/*
 * Flattens a call rule entity into its DTO, replacing each related collection of tests, patients,
 * rule physicians, units and organisms with the Ids of its items.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

using System.Linq;

namespace MIVITIX.Core.Projections.Rules.CallRules
{
    public class CallRuleDTOProfile : Profile
    {
        /// <summary>
        /// The map is one-way, and each ForMember projects a navigation collection through Select
        /// to Ids, so a rule with three linked units yields a Units list of three Ids.
        /// </summary>
        public CallRuleDTOProfile()
        {
            // CallRule -> CallRuleDTO
            _ = CreateMap<CallRule, CallRuleDTO>()
                .ForMember(x => x.Tests, x => x.MapFrom(c => c.Tests.Select(t => t.Id)))
                .ForMember(x => x.Patients, x => x.MapFrom(c => c.Patients.Select(t => t.Id)))
                .ForMember(x => x.RulePhysicians, x => x.MapFrom(c => c.RulePhysicians.Select(t => t.Id)))
                .ForMember(x => x.Units, x => x.MapFrom(c => c.Units.Select(t => t.Id)))
                .ForMember(x => x.Organisms, x => x.MapFrom(c => c.Organisms.Select(t => t.Id)));
        }
    }
}
