/*
 * Defines both directions between State and StateDTO as two separate maps, each with its own
 * rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Projections.Locations
{
    public class StateDTOProfile : Profile
    {
        public StateDTOProfile()
        {
            // Going from DTO to entity, the Cities and Country relations are ignored, so mapping
            // never sets them on the State.
            this.CreateMap<StateDTO, State>()
                .ForMember(src => src.Cities, opt => opt.Ignore())
                .ForMember(src => src.Country, opt => opt.Ignore());

            // Going from entity to DTO, Country becomes the related country's Name string.
            this.CreateMap<State, StateDTO>()
                .ForMember(src => src.Country, opt => opt.MapFrom(x => x.Country.Name));
        }
    }
}
