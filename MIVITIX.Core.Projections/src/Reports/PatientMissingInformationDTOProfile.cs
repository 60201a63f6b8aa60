/*
 * Maps an Order to PatientMissingInformationDTO and draws the patient details from the order.
 * Gender comes from the order's own PatientGender field, while BirthDate comes from the Patient
 * navigation.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Reports
{
    class PatientMissingInformationDTOProfile : Profile
    {
        public PatientMissingInformationDTOProfile()
        {
            CreateMap<Order, PatientMissingInformationDTO>()
                .ForMember(x => x.Id, x => { x.MapFrom(c => c.PatientId); })
                .ForMember(x => x.OrderId, x => { x.MapFrom(c => c.Id); })
                .ForMember(x => x.Gender, x => { x.MapFrom(c => c.PatientGender); })
                .ForMember(x => x.BirthDate, x => { x.MapFrom(c => c.Patient.BirthDate); })
                    
            ;
        }

    }
}
