/*
 * Defines two AutoMapper maps that both produce OrderResultDTO. One reads from the flat vwOrders
 * view. The other reads from the Order entity and its related patient, client, medication,
 * physician and instrument-file data.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Views;

namespace MIVITIX.Core.Projections.OrderEntry.Orders
{
    public class OrderResultDTOProfile : Profile
    {
        public OrderResultDTOProfile()
        {
            // The view exposes patient fields under prefixed names, so those members are renamed
            // here. The ignored members have no source in the view, and ignoring them keeps
            // AutoMapper's configuration validation from reporting them as unmapped.
            CreateMap<vwOrders, OrderResultDTO>()
                .ForMember(x => x.FirstName, x => x.MapFrom(o => o.PatientFirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(o => o.PatientLastName))
                .ForMember(x => x.Birthdate, x => x.MapFrom(o => o.PatientBirthDate))
                .ForMember(x => x.Gender, x => x.MapFrom(o => o.PatientGender))
                .ForMember(x => x.MainTests, x => x.MapFrom(o => o.TestNames))
                .ForMember(x => x.PatientCode, x => x.Ignore())
                .ForMember(x => x.InternalComments, x => x.Ignore())
                .ForMember(x => x.Medications, x => x.Ignore())
                .ForMember(x => x.Physicians, x => x.Ignore())
                .ForMember(x => x.Cases, x => x.Ignore())
                .ForMember(x => x.CollectionSites, x => x.Ignore());

            // Unlike the view map, this map reads birth date and patient code through the Patient
            // navigation and the client name through PatientClient.
            CreateMap<Domain.Data.Entities.OrderEntry.Order, OrderResultDTO>()
                .ForMember(x => x.FirstName, x => x.MapFrom(o => o.PatientFirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(o => o.PatientLastName))
                .ForMember(x => x.Birthdate, x => x.MapFrom(o => o.Patient.BirthDate))
                .ForMember(x => x.PatientCode, x => x.MapFrom(o => o.Patient.Code))
                .ForMember(x => x.Client, x => x.MapFrom(o => o.PatientClient.Name))
                .ForMember(x => x.Medications, x => x.MapFrom(o => o.Medications.Select(m => m.MedicationId)))
                .ForMember(x => x.Physicians, x => x.MapFrom(o => o.Physicians.Select(m => m.Id)))
                .ForMember(x => x.InstrumentFiles, x => x.MapFrom(o => o.InstrumentFiles.Select(i => i.InstrumentFile.Path)));
        }
    }
}
