/*
 * Maps a ClinicalRangeNumeric entity to its DTO in both directions. The DTO's UnitOfMeasure is
 * filled with the short name of the entity's MeasuringUnit, and other members pair by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges
{
    public class ClinicalRangeNumericDTOProfile : Profile
    {
        public ClinicalRangeNumericDTOProfile()
        {
            CreateMap<ClinicalRangeNumeric, ClinicalRangeNumericDTO>()
                .ForMember(
                    x => x.UnitOfMeasure, opt =>
                    {
                        opt.MapFrom(c => c.MeasuringUnit.ShortName);
                    }).ReverseMap();
        }
    }
}
