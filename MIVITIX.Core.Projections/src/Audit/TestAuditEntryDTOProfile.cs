/*
 * Maps a test audit entry to its DTO, taking the code and name from the audited test.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Linq;
namespace MIVITIX.Core.Projections.Audit
{
    public class TestAuditEntryDTOProfile : Profile
    {
        public TestAuditEntryDTOProfile()
        {
            // Changes keeps only each change's Id, so three changes map to three ids.
            CreateMap<TestAuditEntry, TestAuditEntryDTO>()
                .ForMember(x => x.Code, x => x.MapFrom(t => t.Test.Code))
                .ForMember(x => x.Name, x => x.MapFrom(t => t.Test.Name))
                .ForMember(x => x.Changes, x => x.MapFrom(t => t.Changes.Select(c => c.Id)));
        }
    }
}
