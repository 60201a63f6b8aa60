/*
 * Maps organism groups to their DTO and back.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using AutoMapper.EquivalencyExpression;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class OrganismGroupDTOProfile : Profile
    {
        public OrganismGroupDTOProfile()
        {
            // The reverse map leaves the entity's Tests untouched, and EqualityComparison lets
            // AutoMapper.Collection match DTOs to existing groups by Id, updating matches instead
            // of replacing them.
            CreateMap<OrganismGroup, OrganismGroupDTO>()
                .ReverseMap()
                .ForMember(x => x.Tests, x => x.Ignore())
                .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
