/*
 * Flattens a StandingOrder into StandingOrderHistoryDTO, copying the test name, the schedule's
 * start date, end date and series info, and the physician's first and last names onto top-level
 * members.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using AutoMapper;

namespace MIVITIX.Core.Projections.OrderEntry.History
{
    public class PatientStandingOrderHistoryDTOProfile : Profile
    {
        public PatientStandingOrderHistoryDTOProfile()
        {
            // Each ForMember reads through one relation (Test, Schedule or Physician), while the
            // other StandingOrderHistoryDTO members still fall back to AutoMapper's name matching.
            this.CreateMap<StandingOrder, StandingOrderHistoryDTO>()
                .ForMember(x => x.TestName, x => x.MapFrom(w => w.Test.Name))
                .ForMember(x => x.StartDate, x => x.MapFrom(w => w.Schedule.StartDate))
                .ForMember(x => x.EndDate, x => x.MapFrom(w => w.Schedule.EndDate))
                .ForMember(x => x.SeriesInfo, x => x.MapFrom(w => w.Schedule.SeriesInfo))
                .ForMember(x => x.PhysicianFirstName, x => x.MapFrom(w => w.Physician.FirstName))
                .ForMember(x => x.PhysicianLastName, x => x.MapFrom(w => w.Physician.LastName));
        }
    }
}
