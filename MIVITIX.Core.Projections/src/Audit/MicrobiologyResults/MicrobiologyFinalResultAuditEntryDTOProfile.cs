/*
 * Maps a microbiology final result audit entry onto the shared microbiology result audit DTO. It
 * pulls order and test details through the final result's parent. AutoMapper fills other DTO
 * members by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;

namespace MIVITIX.Core.Projections.Audit.MicrobiologyResults
{
    public class MicrobiologyFinalResultAuditEntryDTOProfile : Profile
    {
        public MicrobiologyFinalResultAuditEntryDTOProfile()
        {
            // Order and test values are read two or three hops away through
            // MicrobiologyFinalResult.Parent, never from the audit entry itself.
            CreateMap<MicrobiologyFinalResultAuditEntry, MicrobiologyResultAuditEntryDTO>()
                .ForMember(x => x.OrderId, x => x.MapFrom(a => a.MicrobiologyFinalResult.Parent.OrderId))
                .ForMember(x => x.OrderCode, x => x.MapFrom(a => a.MicrobiologyFinalResult.Parent.Order.CodeValue))
                .ForMember(x => x.TestId, x => x.MapFrom(a => a.MicrobiologyFinalResult.Parent.TestId))
                .ForMember(x => x.TestCode, x => x.MapFrom(a => a.MicrobiologyFinalResult.Parent.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(a => a.MicrobiologyFinalResult.Parent.Test.Name));
        }
    }
}
