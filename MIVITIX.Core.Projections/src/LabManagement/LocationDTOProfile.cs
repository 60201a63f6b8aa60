/*
 * Maps a Location entity to LocationDTO, replacing the zip code, city, country and state relations
 * with single strings.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.Projections.LabManagement
{
    public class LocationDTOProfile : Profile
    {
        public LocationDTOProfile()
        {
            // State takes the USPCode rather than a name, unlike City and Country; the two
            // director lists are ignored, so the mapper leaves them at their default values.
            this.CreateMap<Location, LocationDTO>()
                .ForMember(x => x.ZipCode, x => x.MapFrom(p => p.ZipCode.Code))
                .ForMember(x => x.City, x => x.MapFrom(p => p.City.Name))
                .ForMember(x => x.Country, x => x.MapFrom(p => p.Country.Name))
                .ForMember(x => x.State, x => x.MapFrom(p => p.State.USPCode))
                .ForMember(x => x.LabDirectors, x => x.Ignore())
                .ForMember(x => x.PhysicianLabDirectors, x => x.Ignore())
                ;
        }
    }
}
