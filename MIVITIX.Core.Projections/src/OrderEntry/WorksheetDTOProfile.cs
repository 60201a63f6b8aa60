/*
 * Maps a worksheet entity to its DTO, replacing the department, instrument and location references
 * with their names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using Worksheet = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Worksheet;

namespace MIVITIX.Core.Projections.OrderEntry
{
    public class WorksheetDTOProfile : Profile
    {
        public WorksheetDTOProfile()
        {
            // The map runs one way only. Members not listed below are filled by matching names.
            CreateMap<Worksheet, WorksheetDTO>()
                .ForMember(x => x.Department, x => x.MapFrom(w => w.Department.Name))
                .ForMember(x => x.Instrument, x => x.MapFrom(w => w.Instrument.Name))
                .ForMember(x => x.Location, x => x.MapFrom(w => w.Location.Name));
        }
    }
}
