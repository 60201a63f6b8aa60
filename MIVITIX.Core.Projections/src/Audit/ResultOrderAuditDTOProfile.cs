/*
 * Maps an order to its audit DTO, copying the patient's name and birth date and reducing each
 * ordered test to its type and result type.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Audit
{
    public class ResultOrderAuditDTOProfile : Profile
    {
        public ResultOrderAuditDTOProfile()
        {
            // One ResultOrderAuditTestDTO is built per entry of Tests, keeping their order, so
            // three ordered tests give three items.
            CreateMap<Order, ResultOrderAuditDTO>()
                .ForMember(x => x.OrderCode, x => x.MapFrom(a => a.CodeValue))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.PatientId))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.Patient.FirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.Patient.LastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.Patient.BirthDate))
                .ForMember(x => x.Tests, x => x.MapFrom(a => a.Tests.Select(t => new ResultOrderAuditTestDTO { TestType = t.Test.Type, ResultType = t.Test.ResultType })));
        }
    }
}
