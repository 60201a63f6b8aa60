/*
 * AutoMapper profile that builds a match-oriented view of a reflex rule, with Id lists for tests,
 * medications and clients plus two fields taken from one related test.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Rules.ReflexRules
{
    public class ReflexRuleMatchDTOProfile : Profile
    {
        public ReflexRuleMatchDTOProfile()
        {
            // TestType and ResultType come from the single Test navigation, so that entity must be
            // present or loaded for these two members to be filled.
            CreateMap<ReflexRule, ReflexRuleMatchDTO>()
                .ForMember(x => x.Tests, opt => opt.MapFrom(t => t.Tests.Select(x => x.Id)))
                .ForMember(x => x.Medications, opt => opt.MapFrom(t => t.Medications.Select(x => x.Id)))
                .ForMember(x => x.Clients, opt => opt.MapFrom(t => t.Clients.Select(x => x.Id)))
                .ForMember(x => x.TestType, opt => opt.MapFrom(t => t.Test.Type))
                .ForMember(x => x.ResultType, opt => opt.MapFrom(t => t.Test.ResultType));
        }
    }
}
