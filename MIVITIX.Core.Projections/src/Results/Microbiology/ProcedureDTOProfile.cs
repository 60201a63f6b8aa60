/*
 * Maps procedures to their DTO, reducing related tests to their ids and adding a name-and-code
 * display name, with a reverse map for writing DTOs back onto entities.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using AutoMapper.EquivalencyExpression;
using System.Linq;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class ProcedureDTOProfile : Profile
    {
        public ProcedureDTOProfile()
        {
            // Tests go out as ids only, so the reverse map ignores them rather than rebuilding
            // test entities; matching by Id lets collection mapping update existing procedures in
            // place.
            CreateMap<Procedure, ProcedureDTO>()
                .ForMember(x => x.Tests, x => x.MapFrom(p => p.Tests.Select(t => t.Id)))
                .ForMember(x => x.NameFormatted, x => x.MapFrom(t => t.Name + " (" + t.Code + ")"))
                .ReverseMap()
                .ForMember(x => x.Tests, x => x.Ignore())
                .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
