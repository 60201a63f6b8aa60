using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Linq;

namespace MIVITIX.Core.Projections.Audit
{
    /// <summary>
    /// Maps a stored change entry to the change-entry DTOs read by ChangeEntryServices (GetAll and
    /// GetChangeEntryById&lt;T&gt;). Changes becomes only the ids of the nested detail changes, as in
    /// the audit entry profiles; the AuditEntry text is not stored on the change and stays empty.
    /// </summary>
    public class ChangeEntryDTOProfile : Profile
    {
        public ChangeEntryDTOProfile()
        {
            CreateMap<ChangeEntry, ChangeEntryDTO>()
                .ForMember(x => x.AuditEntry, x => x.Ignore())
                .ForMember(x => x.Changes, x => x.MapFrom(a => a.Changes.Select(c => c.Id)));

            CreateMap<ChangeEntry, ChangeEntryBaseDTO>()
                .ForMember(x => x.AuditEntry, x => x.Ignore())
                .ForMember(x => x.Changes, x => x.MapFrom(a => a.Changes.Select(c => c.Id)));

            // One DTO per audited kind; each takes the base rules.
            CreateMap<ChangeEntry, OrderChangeEntryDTO>().IncludeBase<ChangeEntry, ChangeEntryBaseDTO>();
            CreateMap<ChangeEntry, StandingOrderChangeEntryDTO>().IncludeBase<ChangeEntry, ChangeEntryBaseDTO>();
            CreateMap<ChangeEntry, TestChangeEntryDTO>().IncludeBase<ChangeEntry, ChangeEntryBaseDTO>();
            CreateMap<ChangeEntry, ResultChangeEntryDTO>().IncludeBase<ChangeEntry, ChangeEntryBaseDTO>();
            CreateMap<ChangeEntry, PatientChangeEntryDTO>().IncludeBase<ChangeEntry, ChangeEntryBaseDTO>();
            CreateMap<ChangeEntry, RequisitionChangeEntryDTO>().IncludeBase<ChangeEntry, ChangeEntryBaseDTO>();
        }
    }
}
