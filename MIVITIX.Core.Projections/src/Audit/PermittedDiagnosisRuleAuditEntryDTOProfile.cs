/*
 * AutoMapper map from a permitted-diagnosis rule audit entry to its DTO. It flattens the linked
 * permitted diagnosis into its Id and Name.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Audit
{
    public class PermittedDiagnosisRuleAuditEntryDTOProfile : Profile
    {
        public PermittedDiagnosisRuleAuditEntryDTOProfile()
        {
            CreateMap<PermittedDiagnosisRuleAuditEntry, PermittedDiagnosisRuleAuditEntryDTO>()
                .ForMember(x => x.PermittedDiagnosisId, x=> x.MapFrom(t => t.PermittedDiagnosis.Id))
                .ForMember(x => x.Name, x => x.MapFrom(t => t.PermittedDiagnosis.Name))
                .ForMember(x => x.Changes, x => x.MapFrom(t => t.Changes.Select(c => c.Id)));
        }
    }
}
