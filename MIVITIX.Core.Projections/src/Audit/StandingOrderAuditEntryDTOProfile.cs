/*
 * Maps a standing order audit entry to its DTO, taking patient and test details from the audited
 * standing order and reducing changes to ids.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Linq;

namespace MIVITIX.Core.Projections.Audit
{
    public class StandingOrderAuditEntryDTOProfile : Profile
    {
        public StandingOrderAuditEntryDTOProfile()
        {
            // Names come from the standing order's stored PatientFirstName and PatientLastName
            // rather than from Patient. Changes keeps only each change's Id, so two changes map to
            // two ids.
            CreateMap<StandingOrderAuditEntry, StandingOrderAuditEntryDTO>()
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.StandingOrder.PatientId))
                .ForMember(x => x.TestId, x => x.MapFrom(a => a.StandingOrder.TestId))
                .ForMember(x => x.TestCode, x => x.MapFrom(a => a.StandingOrder.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(a => a.StandingOrder.Test.Name))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.StandingOrder.PatientFirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.StandingOrder.PatientLastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.StandingOrder.Patient.BirthDate))
                .ForMember(x => x.Changes, x => x.MapFrom(a => a.Changes.Select(c => c.Id)));
        }
    }
}
