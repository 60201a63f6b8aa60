/*
 * Maps City to CityDTO and back, adding a StatusFormatted text of "ACTIVE" when the Active flag is
 * true and "INACTIVE" otherwise.
 */
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using AutoMapper;

namespace MIVITIX.Core.Projections.Locations
{
    public class CityDTOProfile : Profile
    {
        public CityDTOProfile()
        {
            this.CreateMap<City, CityDTO>()
                .ForMember(x => x.StatusFormatted, x => x.MapFrom(t => t.Active ? "ACTIVE" : "INACTIVE"))
                .ReverseMap();
        }
    }
}
