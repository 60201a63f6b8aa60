/*
 * Shapes Case entities into CasesReportDTO rows and turns the creator, client and assignee
 * navigations into display strings.
 */
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using AutoMapper;

namespace MIVITIX.Core.Projections.Common.Cases
{
    public class CasesReportDTOProfile : Profile
    {
        public CasesReportDTOProfile()
        {
            CreateMap<Case, CasesReportDTO>()
                .ForMember(t => t.CreationDate, t => t.MapFrom(x => x.CreationDate))
                .ForMember(t => t.UpdatedDate, t => t.MapFrom(x => x.UpdatedDate))
                .ForMember(t => t.CreatedBy, t => t.MapFrom(x => x.CreatedBy.FirstName + ", " + x.CreatedBy.LastName))
                .ForMember(t => t.Client, t => t.MapFrom(x => x.Client.Name))
                .ForMember(t => t.Assignee, t => t.MapFrom(x => x.Assignee.FirstName + ", " + x.Assignee.LastName));
        }
    }
}
