/*
 * Registers an AutoMapper map from an Order entity to OrderInterfaceDTO, renaming CodeValue to
 * Code and flattening the patient's code and birth date from Order.Patient; other members pair by
 * matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.OrderEntry.Orders
{

    public class OrderInterfaceDTOProfile : Profile
    {
        public OrderInterfaceDTOProfile()
        {
            CreateMap<Order, OrderInterfaceDTO>()
                .ForMember(m => m.Code, m => m.MapFrom(o => o.CodeValue))
                .ForMember(m => m.PatientCode, 
                    m => m.MapFrom(o => o.Patient.Code))
                .ForMember(m => m.PatientBirthDate, 
                    m => m.MapFrom(o => o.Patient.BirthDate));
        }
    }
}
