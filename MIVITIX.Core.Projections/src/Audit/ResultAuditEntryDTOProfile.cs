/*
 * Registers an AutoMapper map that flattens a result audit entry through its M2MOrderTest link.
 * Order id and code come from the order side. Test id, code, name, type and result type come from
 * the test side. Patient name and birth date come from the order's patient. Changes are reduced to
 * their ids.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class ResultAuditEntryDTOProfile : Profile
    {
        public ResultAuditEntryDTOProfile()
        {
            CreateMap<ResultAuditEntry, ResultAuditEntryDTO>()
                .ForMember(x => x.OrderId, x => x.MapFrom(a => a.M2MOrderTest.OrderId))
                .ForMember(x => x.OrderCode, x => x.MapFrom(a => a.M2MOrderTest.Order.CodeValue))
                .ForMember(x => x.TestId, x => x.MapFrom(a => a.M2MOrderTest.TestId))
                .ForMember(x => x.TestCode, x => x.MapFrom(a => a.M2MOrderTest.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(a => a.M2MOrderTest.Test.Name))
                .ForMember(x => x.TestType, x => x.MapFrom(a => a.M2MOrderTest.Test.Type))
                .ForMember(x => x.ResultType, x => x.MapFrom(a => a.M2MOrderTest.Test.ResultType))
                .ForMember(x => x.FirstName, x => x.MapFrom(a => a.M2MOrderTest.Order.Patient.FirstName))
                .ForMember(x => x.LastName, x => x.MapFrom(a => a.M2MOrderTest.Order.Patient.LastName))
                .ForMember(x => x.BirthDate, x => x.MapFrom(a => a.M2MOrderTest.Order.Patient.BirthDate))
                .ForMember(x => x.Changes, x => x.MapFrom(a => a.Changes.Select(c => c.Id))); 
        }
    }
}
