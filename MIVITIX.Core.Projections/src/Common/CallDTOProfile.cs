/*
 * Flattens a Call into a CallDTO for AutoMapper. Order, patient client and patient details are
 * copied from the call's linked Order and its navigations onto flat DTO members. The call's
 * results are reduced to a list of test ids.
 */
using System.Linq;
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Projections.Common
{
    public class CallDTOProfile : Profile
    {
        public CallDTOProfile()
        {
            // The mapping runs one way only. Every member other than Tests is set explicitly
            // rather than left to name matching. Tests keeps only the TestId of each ResultsToCall
            // entry in source order, so a call with three results yields three ids.
            CreateMap<Call, CallDTO>()
                .ForMember(x => x.ContactPhone, x => { x.MapFrom(c => c.ContactPhone); })
                .ForMember(x => x.ContactName, x => { x.MapFrom(c => c.ContactName); })
                .ForMember(x => x.CallTime, x => { x.MapFrom(c => c.CallTime); })
                .ForMember(x => x.OrderId, x => { x.MapFrom(c => c.OrderId); })
                .ForMember(x => x.OrderCode, x => { x.MapFrom(c => c.Order.CodeValue); })
                .ForMember(x => x.PatientClientId, x => { x.MapFrom(c => c.Order.PatientClientId); })
                .ForMember(x => x.PatientClientName, x => { x.MapFrom(c => c.Order.PatientClient.Name); })
                .ForMember(x => x.PatientId, x => { x.MapFrom(c => c.Order.PatientId); })
                .ForMember(x => x.PatientFirstName, x => { x.MapFrom(c => c.Order.PatientFirstName); })
                .ForMember(x => x.PatientLastName, x => { x.MapFrom(c => c.Order.PatientLastName); })
                .ForMember(x => x.PatientLastName, x => { x.MapFrom(c => c.Order.PatientLastName); })
                .ForMember(x => x.PatientBirthDate, x => { x.MapFrom(c => c.Order.Patient.BirthDate); })
                .ForMember(x => x.Tests, x => x.MapFrom(c => c.ResultsToCall.Select(t => t.TestId)));
        }
    }
}
