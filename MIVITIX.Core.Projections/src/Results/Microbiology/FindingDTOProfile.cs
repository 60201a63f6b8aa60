/*
 * Maps Finding to FindingDTO and back, with the DTO's Tests holding only the Ids of the finding's
 * tests.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System.Linq;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class FindingDTOProfile : Profile
    {
        public FindingDTOProfile()
        {
            CreateMap<Finding, FindingDTO>()
                .ForMember(x => x.Tests, x => x.MapFrom(f => f.Tests.Select(t => t.Id)))
                .ReverseMap()
                .ForMember(x => x.Tests, x => x.Ignore())
                .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
