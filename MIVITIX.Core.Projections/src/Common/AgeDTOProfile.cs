/*
 * Registers a two-way AutoMapper mapping between the Age complex type and AgeDTO, matching members
 * by name.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace MIVITIX.Core.Projections.Common
{
    public class AgeDTOProfile : Profile
    {
        public AgeDTOProfile()
        {
            CreateMap<Age, AgeDTO>().ReverseMap();
        }
    }
}
