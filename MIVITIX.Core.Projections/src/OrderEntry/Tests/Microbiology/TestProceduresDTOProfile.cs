/*
 * Registers a two-way AutoMapper map between Test and TestProceduresDTO, where the DTO's
 * Procedures comes from the entity's AllowedProcedures; when a DTO is mapped back onto a Test,
 * Active is ignored and left unchanged.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests.Microbiology
{
    public class TestProceduresDTOProfile : Profile
    {
        public TestProceduresDTOProfile()
        {
            CreateMap<Test, TestProceduresDTO>()
                .ForMember(x => x.Procedures, x=> x.MapFrom(t => t.AllowedProcedures))
                .ReverseMap()
                .ForMember(x => x.Active, x => x.Ignore())
            ;
        }
    }
}
