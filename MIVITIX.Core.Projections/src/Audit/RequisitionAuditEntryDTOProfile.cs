/*
 * Registers an AutoMapper map that flattens a requisition audit entry with the requisition's code,
 * patient id, patient name and birth date, and reduces its changes to their ids.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class RequisitionAuditEntryDTOProfile : Profile
    {
        public RequisitionAuditEntryDTOProfile()
        {
            CreateMap<RequisitionAuditEntry, RequisitionAuditEntryDTO>()
                .ForMember(x => x.RequisitionCode, x => x.MapFrom(a => a.Requisition.CodeValue))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.Requisition.PatientId))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.Requisition.PatientFirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.Requisition.PatientLastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.Requisition.Patient.BirthDate)) 
                .ForMember(x => x.Changes, x => x.MapFrom(a => a.Changes.Select(c => c.Id)));
        }
    }
}
