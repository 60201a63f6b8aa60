/*
 * Defines two AutoMapper maps into the same diagnosis DTO, one from a billing diagnosis and one
 * from a diagnosis-order link. Only the first fills Patients.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Linq;

namespace MIVITIX.Core.Projections.Billing
{
    public class DiagnosisControlDTOProfile : Profile
    {
        public DiagnosisControlDTOProfile()
        {
            CreateMap<BillingDiagnosis, DiagnosisControlDTO>()
                .ForMember(m => m.Code, m => m.MapFrom(f => f.Code))
                .ForMember(m => m.Name, m => m.MapFrom(f => f.Name))
                .ForMember(m => m.Patients, m => m.MapFrom(f => f.Patients.Select(x => x.PatientId)));

            CreateMap<M2MBillingDiagnosisOrder, DiagnosisControlDTO>()
               .ForMember(m => m.Code, m => m.MapFrom(f => f.Diagnosis.Code))
               .ForMember(m => m.Name, m => m.MapFrom(f => f.Diagnosis.Name))
               .ForMember(m => m.Patients, m => m.Ignore());


        }
    }
}
