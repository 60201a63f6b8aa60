/*
 * Registers an AutoMapper map from Order to OrderReflexRuleDTO, taking ClientId from
 * PatientClientId.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Linq;

namespace MIVITIX.Core.Projections.OrderEntry.Orders
{
    public class OrderReflexRuleDTOProfile : Profile
    {
        public OrderReflexRuleDTOProfile()
        {
            // Medications and Physicians become plain ID sequences, while Tests feeds Results
            // through the map registered for their element types.
            CreateMap<Order, OrderReflexRuleDTO> ()
                .ForMember(x => x.Medications,
                    x => x.MapFrom(o=> o.Medications.Select(m=>m.MedicationId)))
                .ForMember(x => x.Physicians,
                    x => x.MapFrom(o => o.Physicians.Select(p => p.Id)))
                .ForMember(x => x.ClientId,
                    x => x.MapFrom(o => o.PatientClientId))
                .ForMember(x => x.Results,
                x => x.MapFrom(o => o.Tests));
        }
    }
}
