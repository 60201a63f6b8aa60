/*
 * Registers an AutoMapper map that turns an M2MOrderTest into a ResultHistoryStandardDTO, reusing
 * the ResultHistoryDTO map for shared members and adding result, flag and units.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Standard
{
    public class ResultHistoryStandardDTOProfile : Profile
    {
        public ResultHistoryStandardDTOProfile()
            : base()
        {
            CreateMap<M2MOrderTest, ResultHistoryStandardDTO>().IncludeBase<M2MOrderTest, ResultHistoryDTO>()
                .ForMember(x => x.Result, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Result : string.Empty))
                .ForMember(x => x.Flag, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Flag : string.Empty))
                .ForMember(x => x.Units, x => x.MapFrom(r => r.MeasuringUnit));
        }
    }
}
