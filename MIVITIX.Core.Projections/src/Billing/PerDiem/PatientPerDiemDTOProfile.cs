/*
 * Maps a Patient entity to PatientPerDiemDTO, copying first name, last name and birth date into
 * Patient-prefixed DTO members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Projections.Billing.PerDiem
{
    public class PatientPerDiemDTOProfile : Profile
    {
        public PatientPerDiemDTOProfile()
        {
            // These DTO member names match PatientBillDTO's patient fields, so both DTOs expose
            // patient details under the same names.
            CreateMap<Patient, PatientPerDiemDTO>()
                .ForMember(x => x.PatientFirstName, x => x.MapFrom(p => p.FirstName))
                .ForMember(x => x.PatientLastName, x => x.MapFrom(p => p.LastName))
                .ForMember(x => x.PatientDob, x => x.MapFrom(p => p.BirthDate));
        }
    }
}
