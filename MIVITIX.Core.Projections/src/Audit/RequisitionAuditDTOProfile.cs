/*
 * Registers an AutoMapper map that turns a requisition into an audit DTO carrying its code and the
 * patient's name and birth date; other DTO members map by AutoMapper's name matching.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Projections.Audit
{
    public class RequisitionAuditDTOProfile : Profile
    {
        public RequisitionAuditDTOProfile()
        {
            CreateMap<Requisition, RequisitionAuditDTO>()
                .ForMember(x => x.RequisitionCode, x => x.MapFrom(a => a.CodeValue))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.Patient.FirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.Patient.LastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.Patient.BirthDate)); 
        }
    }
}
