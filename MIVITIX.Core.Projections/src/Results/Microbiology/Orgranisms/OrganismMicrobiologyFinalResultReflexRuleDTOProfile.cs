/*
 * Maps the organism-to-final-result join entity to a smaller DTO used with reflex rules. Only the
 * organism and culture quantity ids are set explicitly, and any other DTO members pair by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Projections.Results.Microbiology.Orgranisms
{
    public class OrganismMicrobiologyFinalResultReflexRuleDTOProfile : Profile
    {
        public OrganismMicrobiologyFinalResultReflexRuleDTOProfile()
        {
            CreateMap<M2MOrganismMicrobiologyFinalResult, OrganismMicrobiologyFinalResultReflexRuleDTO>()
                .ForMember(
                m => m.OrganismId, opt =>
                {
                    opt.MapFrom(o => o.OrganismId);
                })
                .ForMember(m => m.CultureQuantityId, opt =>
                {
                    opt.MapFrom(o => o.CultureQuantityId);
                })
                ;
        }
    }
}
