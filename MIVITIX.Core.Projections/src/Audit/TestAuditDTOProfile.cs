/*
 * Maps a test to its audit DTO purely by AutoMapper's matching-member-name convention, with no
 * member overrides.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Audit
{
    public class TestAuditDTOProfile : Profile
    {
        public TestAuditDTOProfile()
        {
            CreateMap<Test, TestAuditDTO>();
        }
    }
}
