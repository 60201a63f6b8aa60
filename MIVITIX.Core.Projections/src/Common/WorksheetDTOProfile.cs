/*
 * Maps the Worksheet entity one way to WorksheetDTO, flattening its Department, Instrument and
 * Location references to their Name values.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Common
{
    public class WorksheetDTOProfile : Profile
    {
        public WorksheetDTOProfile()
        {
            // Only these three members are configured here; every other member is paired by name.
            CreateMap<Worksheet, WorksheetDTO>()
                .ForMember(x => x.Department, x => { x.MapFrom(w => w.Department.Name); })
                .ForMember(x => x.Instrument, x => { x.MapFrom(w => w.Instrument.Name); })
                .ForMember(x => x.Location, x => { x.MapFrom(w => w.Location.Name); });
        }
    }
}
