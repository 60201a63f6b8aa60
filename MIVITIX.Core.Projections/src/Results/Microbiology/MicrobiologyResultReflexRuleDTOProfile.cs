/*
 * Maps MicrobiologyFinalResult to MicrobiologyResultReflexRuleDTO purely by matching member names,
 * with no custom member rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class MicrobiologyResultReflexRuleDTOProfile : Profile
    {
        public MicrobiologyResultReflexRuleDTOProfile()
        {
            CreateMap<MicrobiologyFinalResult, MicrobiologyResultReflexRuleDTO>();
        }
    }
}
