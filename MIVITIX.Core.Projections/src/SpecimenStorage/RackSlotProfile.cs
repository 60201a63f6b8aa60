/*
 * Configures AutoMapper conversions between RackSlot entities and RackSlotDTO in both directions.
 * The forward map flattens the slot's order, patient and client details into flat DTO fields and
 * builds a combined coordinates string. The reverse map copies DTO values back onto a RackSlot but
 * leaves its Order and Rack navigation properties untouched.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

namespace MIVITIX.Core.Projections.SpecimenStorage
{
    public class RackSlotProfile : Profile
    {
        public RackSlotProfile()
        {
            // Client, patient and order values are read through the slot's Order navigation chain.
            // Coordinates joins the column and row with a colon, so column B and row 3 give "B:3".
            // The reverse side ignores Order and Rack, so mapping a DTO back never replaces those
            // related objects.
            CreateMap<RackSlot, RackSlotDTO>()

                .ForMember(d => d.ClientCode, o => o.MapFrom(s => s.Order.PatientClient.Code))
                .ForMember(d => d.ClientName, o => o.MapFrom(s => s.Order.PatientClient.Name))
                .ForMember(d => d.ColIndex, o => o.MapFrom(s => s.ColIndex))
                .ForMember(d => d.FillingDate, o => o.MapFrom(s => s.FillingDate))
                .ForMember(d => d.OrderCode, o => o.MapFrom(s => s.Order.CodeValue))
                .ForMember(d => d.OrderCollectionDate, o => o.MapFrom(s => s.Order.CollectionDate))
                .ForMember(d => d.OrderDate, o => o.MapFrom(s => s.Order.OrderDate))
                .ForMember(d => d.OrderId, o => o.MapFrom(s => s.OrderId))
                .ForMember(d => d.PatientBirthDate, o => o.MapFrom(s => s.Order.Patient.BirthDate))
                .ForMember(d => d.PatientLastName, o => o.MapFrom(s => s.Order.PatientLastName))
                .ForMember(d => d.PatientFistName, o => o.MapFrom(s => s.Order.PatientFirstName))
                .ForMember(d => d.RackId, o => o.MapFrom(s => s.RackId))
                .ForMember(d => d.SpecimenType, o => o.MapFrom(s => s.SpecimenType))
                .ForMember(d => d.RowIndex, o => o.MapFrom(s => s.RowIndex))
                .ForMember(d => d.RowCoordenate, o => o.MapFrom(s => s.RowCoordenate))
                .ForMember(d => d.ColCoordenate, o => o.MapFrom(s => s.ColCoordenate))
                .ForMember(d => d.Coordinates, o => o.MapFrom(s => s.ColCoordenate + ":" + s.RowCoordenate))
                .ReverseMap()
                .ForMember(d => d.Order, o => o.Ignore())
                .ForMember(d => d.Rack, o => o.Ignore());
        }
    }
}
