/*
 * Builds pathology template info from an order test, taking the report comment from its order and
 * the ordering physician's name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    public class PathologyTemplateInfoDTOProfile : Profile
    {
        public PathologyTemplateInfoDTOProfile()
        {
            CreateMap<M2MOrderTest, PathologyTemplateInfoDTO>()
                .ForMember(x => x.ReportComment, r => r.MapFrom(y => y.Order.ReportComment))
                .ForMember(x => x.OrderingPhysician, r => r.MapFrom(y => y.Physician.LastName + ", " + y.Physician.FirstName));
        }
    }
}
