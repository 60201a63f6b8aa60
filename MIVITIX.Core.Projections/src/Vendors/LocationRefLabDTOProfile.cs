/*
 * Registers a map from LocationRefLab to LocationRefLabDTO that matches members only by name;
 * DataAccessMapper finds it by scanning the assembly.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Projections.Vendors
{
    public class LocationRefLabDTOProfile : Profile
    {
        public LocationRefLabDTOProfile()
        {
            CreateMap<LocationRefLab, LocationRefLabDTO>();
        }
    }
}
