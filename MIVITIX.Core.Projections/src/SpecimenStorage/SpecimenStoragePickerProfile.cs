/*
 * Turns a rack slot into a storage picker entry, combining the slot's own coordinates with the
 * code, name and description of its rack and the name of the rack's location.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

namespace MIVITIX.Core.Projections.SpecimenStorage
{
    public class SpecimenStoragePickerProfile : Profile
    {
        public SpecimenStoragePickerProfile()
        {
            CreateMap<RackSlot, SpecimenStoragePickerDTO>()

                .ForMember(d => d.RackCode, o => o.MapFrom(s => s.Rack.Code))
                .ForMember(d => d.RackName, o => o.MapFrom(s => s.Rack.Name))
                .ForMember(d => d.Description, o => o.MapFrom(s => s.Rack.Description))
                .ForMember(d => d.Coordinates, o => o.MapFrom(s => s.ColCoordenate + ":" + s.RowCoordenate))
                .ForMember(d => d.Location, o => o.MapFrom(s => s.Rack.Location.Name));
        }
    }
}
