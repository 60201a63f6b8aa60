/*
 * Registers an AutoMapper map from a reflex microbiology match entity to its DTO, flattening the
 * related organism and culture quantity into single string values.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

namespace MIVITIX.Core.Projections.Rules.ReflexRules
{
    public class ReflexMicrobiologyMatchDTOProfile : Profile
    {
        public ReflexMicrobiologyMatchDTOProfile()
        {
            // Organism takes the organism's code and CultureQuantity takes its name. All other
            // members map by matching names.
            CreateMap<ReflexMicrobiologyMatch, ReflexMicrobiologyMatchDTO>()
                .ForMember(x => x.Organism, opt => opt.MapFrom(x => x.Organism.Code))
                .ForMember(x => x.CultureQuantity, opt => opt.MapFrom(x => x.CultureQuantity.Name));
        }
    }
}
