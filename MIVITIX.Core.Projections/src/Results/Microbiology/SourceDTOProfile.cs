/*
 * Maps microbiology sources to DTOs, reducing Tests to their ids, and maps them back.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class SourceDTOProfile : Profile
    {
        public SourceDTOProfile()
        {
            CreateMap<Source, SourceDTO>()
                .ForMember(s => s.Tests, s => s.MapFrom(t => t.Tests.Select(x => x.Id)))
                
            .ReverseMap()
            .ForMember(x => x.Tests, x => x.Ignore())
            .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
