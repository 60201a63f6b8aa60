/*
 * Maps ClinicalRangeMicro to its DTO in one direction only, relying entirely on AutoMapper's name
 * matching with no custom member rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges
{
    public class ClinicalRangeMicroDTOProfile : Profile
    {
        public ClinicalRangeMicroDTOProfile()
        {
            CreateMap<ClinicalRangeMicro, ClinicalRangeMicroDTO>();
        }
    }
}
