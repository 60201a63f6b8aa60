/*
 * Defines a two-way AutoMapper map between pathology prefix entities and their DTOs, where the DTO
 * carries a count of tests instead of the test collection.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;

using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Projections.Results
{
    public class PathologyPrefixDTOProfile : Profile
    {
        /// <summary>
        /// The reverse map ignores Tests because the DTO holds only a count, and EqualityComparison
        /// lets collection mapping match existing prefixes by Id instead of replacing them.
        /// </summary>
        public PathologyPrefixDTOProfile()
        {
            // PathologyPrefix -> PathologyPrefixDTO
            _ = CreateMap<PathologyPrefix, PathologyPrefixDTO>()
                .ForMember(x => x.TestCount, x => x.MapFrom(p => p.Tests.Count))
                .ReverseMap()
                .ForMember(x => x.Tests, x => x.Ignore())
                .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
