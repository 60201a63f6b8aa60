/*
 * Defines an AutoMapper profile that maps M2MBillingPermittedDiagnosisBillingDiagnosis entities
 * onto their DTO type, pairing every member by name convention.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class M2MBillingPermittedDiagnosisBillingDiagnosisDTOProfile : Profile
    {
        public M2MBillingPermittedDiagnosisBillingDiagnosisDTOProfile()
        {
            CreateMap<M2MBillingPermittedDiagnosisBillingDiagnosis, M2MBillingPermittedDiagnosisBillingDiagnosisDTO>();
        }
    }
}
