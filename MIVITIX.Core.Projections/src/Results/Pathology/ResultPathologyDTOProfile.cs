/*
 * Maps M2MOrderTest to ResultPathologyDTO, reusing the ResultDTO map's rules and adding
 * StillPending.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    public class ResultPathologyDTOProfile : Profile
    {
        public ResultPathologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultPathologyDTO>()
                .IncludeBase<M2MOrderTest, DataTransferObjects.Results.ResultDTO>()
                .ForMember(x => x.StillPending, r => r.MapFrom(y => y.MarkedForRerun));
        }
    }
}
