/*
 * Registers an AutoMapper map from PatientBill to PatientBillDTO that copies the bill's patient
 * name and birth date and its client's per-diem rate into top-level DTO fields, leaving other
 * members to AutoMapper's name matching.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;

namespace MIVITIX.Core.Projections.Billing.PerDiem
{
    public class PatientBillDTOProfile : Profile
    {
        public PatientBillDTOProfile()
        {
            CreateMap<PatientBill, PatientBillDTO>()
                .ForMember(x => x.PatientLastName, x => x.MapFrom(p => p.Patient.LastName))
                .ForMember(x => x.PatientFirstName, x => x.MapFrom(p => p.Patient.FirstName))
                .ForMember(x => x.PatientDob, x => x.MapFrom(p => p.Patient.BirthDate))
                .ForMember(x => x.ClientPerRate, x => x.MapFrom(p => p.Client.PerDiemRate));
        }
    }
}
