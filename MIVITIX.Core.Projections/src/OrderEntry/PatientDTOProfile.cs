/*
 * Configures AutoMapper conversion between Patient entities and PatientDTO in both directions.
 * Mapping to the DTO flattens related city, client and zip code values and reports collection
 * sizes as counts. Mapping back copies only the scalar and foreign-key values, leaving related
 * objects and collections untouched.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Projections.OrderEntry;

public class PatientDTOProfile : Profile
{
    public PatientDTOProfile()
    {
        // Everything after ReverseMap configures the DTO-to-Patient direction only. That direction
        // sets relations solely through the Id properties, because the navigation objects are
        // ignored. Its null-source condition means a null DTO value leaves the existing entity
        // value in place rather than clearing it.
        CreateMap<Patient, PatientDTO>()
            .ForMember(x => x.CityName, x => x.MapFrom(p => p.City.Name))
            .ForMember(x => x.ClientName, x => x.MapFrom(p => p.Client.Name))
            .ForMember(x => x.ClientStatus, x => x.MapFrom(p => p.Client.Active))
            .ForMember(x => x.Medications, 
                x => x.MapFrom(p => p.Medications.Select(m => m.Id)))
            .ForMember(x => x.MedicationCount, x => x.MapFrom(p => p.Medications.Count))
            .ForMember(x => x.DiagnosisCount, x => x.MapFrom(p => p.Diagnoses.Count))
            .ForMember(x => x.InternalCommentCount, x => x.MapFrom(p => p.InternalComments.Count))
            .ForMember(x => x.ZipCode, x => x.MapFrom(p => p.ZipCode.Code))
            .ReverseMap()
            .ForMember(x => x.CityId, x => x.MapFrom(p => p.CityId))
            .ForMember(x => x.City, x => x.Ignore())
            .ForMember(x => x.StateId, x => x.MapFrom(p => p.StateId))
            .ForMember(x => x.State, x => x.Ignore())
            .ForMember(x => x.PrimaryPhysicianId, x => x.MapFrom(p => p.PrimaryPhysicianId))
            .ForMember(x => x.PrimaryPhysician, x => x.Ignore())
            .ForMember(x => x.ClientId, x => x.MapFrom(p => p.ClientId))
            .ForMember(x => x.Client, x => x.Ignore())
            .ForMember(x => x.InternalComments, x => x.Ignore())
            .ForMember(x => x.Medications, x => x.Ignore())
            .ForMember(x => x.Contacts, x => x.Ignore())
            .ForMember(x => x.Attorney, x => x.Ignore())
            .ForMember(x => x.ZipCode, x => x.Ignore())
            .ForAllMembers(opts => opts.Condition((src, dest, srcMember) => srcMember != null));
    }
}
