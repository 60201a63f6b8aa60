/*
 * Works like the numeric range map but for ClinicalRangeOpen: UnitOfMeasure takes
 * MeasuringUnit.ShortName, other members match by name, and ReverseMap adds the opposite
 * direction.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges
{
    public class ClinicalRangeOpenDTOProfile : Profile
    {
        public ClinicalRangeOpenDTOProfile()
        {
            CreateMap<ClinicalRangeOpen, ClinicalRangeOpenDTO>()
                .ForMember(
                    x => x.UnitOfMeasure, opt =>
                    {
                        opt.MapFrom(c => c.MeasuringUnit.ShortName);
                    }).ReverseMap();

        }
    }
}
