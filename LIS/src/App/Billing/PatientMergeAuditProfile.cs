/*
 * AutoMapper profile that maps a patient merge audit record onto its details view model, filling
 * the name and birth date from the deleted patient's fields.
 */
namespace App.Billing {
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using LIS.Express.ViewModels.Audit.Patients;
    
    
    internal class PatientMergeAuditProfile : Profile {
        
        public PatientMergeAuditProfile() {
            // DeletedDate keeps its own name, while the names and birth date come from
            // DeletedPatient-prefixed source fields; any other destination members fall back to
            // AutoMapper's same-name matching.
            this.CreateMap<PatientMergeAuditDTO, PatientMergeAuditDetails>()
                .ForMember(d => d.DeletedDate, o => o.MapFrom(s => s.DeletedDate))
                .ForMember(d => d.FirstName, o => o.MapFrom(s => s.DeletedPatientFirstName))
                .ForMember(d => d.LastName, o => o.MapFrom(s => s.DeletedPatientLastName))
                .ForMember(d => d.BirthDate, o => o.MapFrom(s => s.DeletedPatientBirthDate));
        }
    }
}
