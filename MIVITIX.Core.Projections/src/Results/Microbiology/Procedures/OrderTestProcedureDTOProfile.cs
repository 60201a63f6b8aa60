/*
 * Registers the AutoMapper map from the procedure/order-test link entity to its DTO, deriving a
 * comment flag and renaming the comment.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace MIVITIX.Core.Projections.Results.Microbiology.Procedures
{
    public class OrderTestProcedureDTOProfile : Profile
    {
        public OrderTestProcedureDTOProfile()
        {
            CreateMap<M2MProcedureM2MOrderTest, OrderTestProcedureDTO>()
                .ForMember(m => m.HasComment, m => m.MapFrom(p => !string.IsNullOrEmpty(p.Comment)))
                .ForMember(m => m.Comments, m => m.MapFrom(p => p.Comment))
                .ForMember(m => m.EmployeeId, m => m.MapFrom(p => p.EmployeeId ?? 0))
                .ForMember(m => m.Employee, m => m.MapFrom(p => p.Employee))
                .ForMember(m => m.Procedure, m => m.MapFrom(p => p.Procedure));
        }
    }
}
