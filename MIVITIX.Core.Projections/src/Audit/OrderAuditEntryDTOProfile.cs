/*
 * Maps an order audit entry to its DTO. The audited order is flattened into its code, its patient
 * id and the patient's names and birth date. Changes is reduced to the Ids of its change records.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class OrderAuditEntryDTOProfile : Profile
    {
        public OrderAuditEntryDTOProfile()
        {
            CreateMap<OrderAuditEntry, OrderAuditEntryDTO>()
                .ForMember(
                    x => x.OrderCode,
                    x => x.MapFrom(a => a.Order.CodeValue))
                .ForMember(
                    x => x.PatientId,
                    x => x.MapFrom(a => a.Order.PatientId))
                .ForMember(
                    x => x.FirstName,
                    x => x.MapFrom(a => a.Order.PatientFirstName))
                .ForMember(
                    x => x.LastName,
                    x => x.MapFrom(a => a.Order.PatientLastName))
                .ForMember(
                    x => x.BirthDate,
                    x => x.MapFrom(a => a.Order.Patient.BirthDate))
                .ForMember(
                    x => x.Changes,
                    x => x.MapFrom(a => a.Changes.Select(c => c.Id)));
        }
    }
}
