/*
 * AutoMapper map from a billing permitted-diagnosis entity to its audit DTO that flattens the CPT
 * code navigation to its Name. Other members map by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Audit
{
    public class PermittedDiagnosisRuleAuditDTOProfile : Profile
    {
        public PermittedDiagnosisRuleAuditDTOProfile()
        {
            CreateMap<BillingPermittedDiagnosis, PermittedDiagnosisRuleAuditDTO>()
                .ForMember(m => m.CptCode, m => m.MapFrom(f => f.CptCode.Name)); 

        }
    }
}
