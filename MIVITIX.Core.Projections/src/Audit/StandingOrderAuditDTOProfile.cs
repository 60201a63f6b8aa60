/*
 * Maps a standing order to its audit DTO with the test's code and name and the patient's name and
 * birth date.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Audit
{
    public class StandingOrderAuditDTOProfile : Profile
    {
        public StandingOrderAuditDTOProfile()
        {
            // Names come from the standing order's own PatientFirstName and PatientLastName, but
            // BirthDate goes through the Patient navigation.
            CreateMap<StandingOrder, StandingOrderAuditDTO>()
                .ForMember(x => x.TestCode, x => x.MapFrom(a => a.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(a => a.Test.Name))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.PatientFirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.PatientLastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.Patient.BirthDate));
        }
    }
}
