using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class PatientMergeAuditDTOProfile : Profile
    {
        public PatientMergeAuditDTOProfile()
        {
            // Members are mapped by matching names; the entity keeps no second address line, and the
            // relations are read in queries of their own.
            CreateMap<PatientMergeAudit, PatientMergeAuditDTO>()
                .ForMember(x => x.OriginalPatientAddressLine2, opt => opt.Ignore())
                .ForMember(x => x.DeletedPatientAddressLine2, opt => opt.Ignore());
            CreateMap<PatientMergeAudit, PatientMergeAuditRelationDTO>()
                .IncludeBase<PatientMergeAudit, PatientMergeAuditDTO>()
                .ForMember(x => x.Relations, opt => opt.Ignore());
        }
    }
}
