/*
 * Maps CultureQuantity to CultureQuantityDTO and back, turning the Tests collection into a list of
 * test Ids on the way out.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using AutoMapper.EquivalencyExpression;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class CultureQuantityDTOProfile : Profile
    {
        public CultureQuantityDTOProfile()
        {
            CreateMap<CultureQuantity, CultureQuantityDTO>()
                .ForMember(x => x.Tests, x => x.MapFrom(c => c.Tests.Select(t => t.Id)))
                .ReverseMap()
                .ForMember(x => x.Tests, x => x.Ignore())
                .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
