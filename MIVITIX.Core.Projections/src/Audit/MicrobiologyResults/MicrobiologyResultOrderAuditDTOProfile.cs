/*
 * Builds an AutoMapper profile that turns an order entity into a microbiology result audit record,
 * copying the order code, patient id and the patient's first name, last name and birth date.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Audit.MicrobiologyResults
{
    public class MicrobiologyResultOrderAuditDTOProfile : Profile
    {
        public MicrobiologyResultOrderAuditDTOProfile()
        {
            // Destination members not configured here fall back to AutoMapper's same-name matching
            // against the order.
            CreateMap<Order, MicrobiologyResultOrderAuditDTO>()
                .ForMember(x => x.OrderCode, x => { x.MapFrom(a => a.CodeValue); })
                .ForMember(x => x.PatientId, x => { x.MapFrom(a => a.PatientId); })
                .ForMember(x => x.FirstName, x => { x.MapFrom(a => a.Patient.FirstName); })
                .ForMember(x => x.LastName, x => { x.MapFrom(a => a.Patient.LastName); })
                .ForMember(x => x.BirthDate, x => { x.MapFrom(a => a.Patient.BirthDate); });
        }
    }
}
