/*
 * Registers AutoMapper maps between Physician and PhysicianDTO in both directions, flattening City
 * and State to their names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.OrderEntry.Physicians
{

    public class PhysicianDTOProfile : Profile
    {
        public PhysicianDTOProfile()
        {
            CreateMap<Physician, PhysicianDTO>()
                .ForMember(x => x.City, x => x.MapFrom(p => p.City.Name))
                .ForMember(x => x.State, x => x.MapFrom(p => p.State.Name))
                .ReverseMap()
                .ForPath(p => p.City.Name, o => o.Ignore())
                .ForPath(p => p.State.Name, o => o.Ignore());
        }
    }
}
