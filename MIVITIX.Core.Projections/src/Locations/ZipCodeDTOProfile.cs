/*
 * Registers a two-way AutoMapper map between ZipCodeDTO and ZipCode, copying same-named members in
 * each direction.
 */
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using AutoMapper;

namespace MIVITIX.Core.Projections.Locations
{
    public class ZipCodeDTOProfile : Profile
    {
        public ZipCodeDTOProfile()
        {
            this.CreateMap<ZipCodeDTO, ZipCode>()
                .ReverseMap();
        }
    }
}
