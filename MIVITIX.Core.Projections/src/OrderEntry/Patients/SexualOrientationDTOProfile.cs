/*
 * Registers a plain AutoMapper map from SexualOrientation to SexualOrientationDTO, with every
 * member paired by matching name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Projections.OrderEntry.Patients
{

    public class SexualOrientationDTOProfile : Profile
    {
        public SexualOrientationDTOProfile()
        {
            CreateMap<SexualOrientation, SexualOrientationDTO>();
        }
    }
}
