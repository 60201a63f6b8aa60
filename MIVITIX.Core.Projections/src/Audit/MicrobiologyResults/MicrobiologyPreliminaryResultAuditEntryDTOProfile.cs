/*
 * Maps a preliminary microbiology result audit entry onto the shared microbiology result audit
 * DTO, copying the order and test identifiers, codes and test name from the result's parent; all
 * other DTO members fall to AutoMapper's name-matching conventions.
 */
using AutoMapper;

namespace MIVITIX.Core.Projections.Audit.MicrobiologyResults
{
    public class MicrobiologyPreliminaryResultAuditEntryDTOProfile : Profile
    {
        public MicrobiologyPreliminaryResultAuditEntryDTOProfile()
        {
            CreateMap<Domain.Data.Entities.Audit.MicrobiologyResults.MicrobiologyPreliminaryResultAuditEntry, DataTransferObjects.Audit.MicrobiologyResults.MicrobiologyResultAuditEntryDTO>()
            .ForMember(x => x.OrderId, x => x.MapFrom(a => a.MicrobiologyPreliminaryResult.Parent.OrderId))
            .ForMember(x => x.OrderCode, x => x.MapFrom(a => a.MicrobiologyPreliminaryResult.Parent.Order.CodeValue))
            .ForMember(x => x.TestId, x => x.MapFrom(a => a.MicrobiologyPreliminaryResult.Parent.TestId))
            .ForMember(x => x.TestCode, x => x.MapFrom(a => a.MicrobiologyPreliminaryResult.Parent.Test.Code))
            .ForMember(x => x.TestName, x => x.MapFrom(a => a.MicrobiologyPreliminaryResult.Parent.Test.Name));
        }
    }
}
