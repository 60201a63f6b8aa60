/*
 * Maps an order to its audit DTO. The order code comes from CodeValue, and the first name, last
 * name and birth date come from the linked Patient. Other members are matched by name.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class OrderAuditDTOProfile : Profile
    {
        public OrderAuditDTOProfile()
        {
            CreateMap<Order, OrderAuditDTO>()
                .ForMember(
                    x => x.OrderCode,
                    x => x.MapFrom(a => a.CodeValue))
                .ForMember(
                    x => x.FirstName,
                    x => x.MapFrom(a => a.Patient.FirstName))
                .ForMember(
                    x => x.LastName,
                    x => x.MapFrom(a => a.Patient.LastName))
                .ForMember(
                    x => x.BirthDate,
                    x => x.MapFrom(a => a.Patient.BirthDate));
        }
    }
}
