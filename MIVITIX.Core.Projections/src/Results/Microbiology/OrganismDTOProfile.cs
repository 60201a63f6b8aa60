/*
 * Maps organism entities to their DTO, adding a display name built from name and code.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class OrganismDTOProfile : Profile
    {
        public OrganismDTOProfile()
        {
            // Name "Alpha" with Code "A1" gives "Alpha (A1)".
            CreateMap<Organism, OrganismDTO>()
                .ForMember(x => x.NameFormatted, x => x.MapFrom(t => t.Name + " (" + t.Code + ")"));
        }
    }
}
