/*
 * Maps a Patient to PatientDTO, flattening the Unit and Room navigations to their Name text while
 * Bed is copied as is. Remaining members follow name conventions.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Projections.Reports
{
    class PatientDTOProfile : Profile
    {
        public PatientDTOProfile()
        {
            CreateMap<Patient, PatientDTO>()
                .ForMember(x => x.Unit, x => { x.MapFrom(c => c.Unit.Name); })
                .ForMember(x => x.Room, x => { x.MapFrom(c => c.Room.Name); })
                .ForMember(x => x.Bed, x => { x.MapFrom(c => c.Bed); })
            ;
        }

    }
}
