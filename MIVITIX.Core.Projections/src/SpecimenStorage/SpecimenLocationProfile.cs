/*
 * Maps SpecimenLocationDTO and SpecimenLocation both ways by matching member names, plus a
 * DTO-to-DTO map for copying one DTO onto another.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

namespace MIVITIX.Core.Projections.SpecimenStorage
{
    public class SpecimenLocationProfile : Profile
    {
        public SpecimenLocationProfile()
        {
            CreateMap<SpecimenLocationDTO, SpecimenLocation>().ReverseMap();
            CreateMap<SpecimenLocationDTO, SpecimenLocationDTO>().ReverseMap();
        }
    }
}
