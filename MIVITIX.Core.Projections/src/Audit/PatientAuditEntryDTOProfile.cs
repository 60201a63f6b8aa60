/*
 * Registers an AutoMapper map from a patient audit entry to its DTO, copying the patient's
 * identifying fields up to the DTO's top level and reducing the entry's changes to their ids.
 */
using System.Linq;

using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class PatientAuditEntryDTOProfile : Profile
    {
        /// <summary>
        /// creates AutoMapper Profile for PatientAuditEntryDTO class
        /// </summary>
        public PatientAuditEntryDTOProfile()
        {
            // Members not configured here are left to AutoMapper's name matching. Changes maps to
            // the ids of the changes, not the change entities.
            CreateMap<PatientAuditEntry, PatientAuditEntryDTO>()
                .ForMember(x => x.Code, x => x.MapFrom(a => a.Patient.Code))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.Patient.FirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.Patient.LastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.Patient.BirthDate))
                .ForMember(x => x.Changes, x => x.MapFrom(a => a.Changes.Select(c => c.Id)));
        }
    }
}
