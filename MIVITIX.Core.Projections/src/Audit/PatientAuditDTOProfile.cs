/*
 * Maps a patient to its audit DTO using only AutoMapper's matching of member names, with no custom
 * member rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Projections.Audit
{
    public class PatientAuditDTOProfile : Profile
    {
        public PatientAuditDTOProfile()
        {
            CreateMap<Patient, PatientAuditDTO>();
        }
    }
}
