/*
 * Flattens the link between a finding and a preliminary microbiology result into a DTO, taking the
 * culture quantity's Id and Name and the preliminary result's comment.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class FindingMicrobiologyPreliminaryResultsDTOProfile : Profile
    {
        public FindingMicrobiologyPreliminaryResultsDTOProfile()
        {
            CreateMap<M2MFindingMicrobiologyPreliminaryResult, FindingMicrobiologyPreliminaryResultsDTO>()
                .ForMember(m => m.CultureQuantityId, m => m.MapFrom(f => f.CultureQuantityId))
                .ForMember(m => m.CultureQuantityName, m => m.MapFrom(f => f.CultureQuantity.Name))
                .ForMember(m => m.HasComment, m => m.MapFrom(f => !string.IsNullOrEmpty(f.MicrobiologyPreliminaryResult.Comment)))
                .ForMember(m => m.Comments, m => m.MapFrom(f => f.MicrobiologyPreliminaryResult.Comment));
        }
    }
}
