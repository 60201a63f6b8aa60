/*
 * Projects a reflex rule into a DTO describing the test it points at, reading the scale, the
 * result type and the test type from the linked test.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

namespace MIVITIX.Core.Projections.Rules.ReflexRules
{
    public class ReflexRuleConfigTestDTOProfile : Profile
    {
        public ReflexRuleConfigTestDTOProfile()
        {
            CreateMap<ReflexRule, ReflexRuleConfigTestDTO>()
                .ForMember(x => x.TestId, opt => opt.MapFrom(t => t.TestId))
                .ForMember(x => x.ResultScale, opt => opt.MapFrom(t => t.Test.ResultScale))
                .ForMember(x => x.ResultType, opt => opt.MapFrom(t => t.Test.ResultType))
                .ForMember(x => x.TestType, opt => opt.MapFrom(t => t.Test.Type))
                .ForMember(x => x.TestName, opt => opt.MapFrom(t => t.Test.ShortName + " [" + t.Test.Code + "]"));
        }
    }
}
