/*
 * Builds the AutoMapper map that flattens a Patient into the DTO shown on an order requisition. It
 * takes the patient's own fields, then client, location and primary physician details read through
 * navigation properties. The map only runs from Patient to DTO, because no ReverseMap is declared.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Projections.OrderEntry
{
    public class PatientOrderRequisitionDTOProfile : Profile
    {
        public PatientOrderRequisitionDTOProfile()
        {
            CreateMap<Patient, PatientOrderRequisitionDTO>()
                .ForMember(x => x.Code, x =>
                {
                    x.MapFrom(p => p.Code);
                })
                .ForMember(x => x.FirstName, x =>
                {
                    x.MapFrom(p => p.FirstName);
                })
                .ForMember(x => x.LastName, x =>
                {
                    x.MapFrom(p => p.LastName);
                })
                .ForMember(x => x.Gender, x =>
                {
                    x.MapFrom(p => p.Gender);
                })
                .ForMember(x => x.BirthDate, x =>
                {
                    x.MapFrom(p => p.BirthDate);; ;
                })
                .ForMember(x => x.PatientOrderEntryAlert, x =>
                {
                    // The DTO and entity names differ here, so the pairing must be explicit; name
                    // conventions alone would not link them.
                    x.MapFrom(p => p.OrderEntryAlert);
                })
                //Client
                .ForMember(x => x.ClientId, x =>
                {
                    // ClientId comes from the patient's own foreign key, so it can be set even
                    // when the Client navigation itself is not.
                    x.MapFrom(p => p.ClientId);
                })
                .ForMember(x => x.ClientCode, x =>
                {
                    x.MapFrom(p => p.Client.Code);
                })
                .ForMember(x => x.ClientName, x =>
                {
                    x.MapFrom(p => p.Client.Name);
                })
                .ForMember(x => x.ClientRating, x =>
                {
                    x.MapFrom(p => p.Client.Rating);
                })
                .ForMember(x => x.ClientOrderEntryAlert, x =>
                {
                    x.MapFrom(p => p.Client.OrderEntryAlert);
                })
                 .ForMember(x => x.BillingType, x =>
                 {
                     // The billing type comes from the client's default bill-to setting, not from
                     // anything stored on the patient.
                     x.MapFrom(p => p.Client.DefaultBillTo);
                 })
                // Location
                .ForMember(x => x.Room, x =>
                {
                    x.MapFrom(p => p.Room.Name);
                })
                .ForMember(x => x.Unit, x =>
                {
                    // The patient's own Unit wins; when it is null, the name of the Room's unit is
                    // used instead, so a patient with only a room still shows a unit.
                    x.MapFrom(p => p.Unit != null ? p.Unit.Name : p.Room.Unit.Name);
                })
                .ForMember(x => x.Bed, x =>
                {
                    // Bed is copied as the value itself, while Room and Unit take the Name of the
                    // related object.
                    x.MapFrom(p => p.Bed);
                })
                // Physician
                .ForMember(x => x.PrimaryPhysicianId, x =>
                {
                    x.MapFrom(p => p.PrimaryPhysicianId);
                })
                .ForMember(x => x.BillingType, x =>
                {
                    x.MapFrom(p => p.Client.DefaultBillTo);
                })
                .ForMember(x => x.PrimaryPhysicianActive, x =>
                {
                    x.MapFrom(p => p.PrimaryPhysician.Active);
                })
                .ForMember(x => x.PrimaryPhysicianFullName, x =>
                {
                    // Joins last name, a comma, a space, then first name; for example, LastName
                    // "Last" and FirstName "First" give "Last, First".
                    x.MapFrom(p => p.PrimaryPhysician.LastName + ", " + p.PrimaryPhysician.FirstName);
                });

        }
    }
}
