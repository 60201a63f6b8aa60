/*
 * Registers a two-way AutoMapper mapping between the TimeRange complex type and TimeRangeDTO by
 * member name.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace MIVITIX.Core.Projections.Common
{
    public class TimeRangeDTOProfile : Profile
    {
        public TimeRangeDTOProfile()
        {
            CreateMap<TimeRange, TimeRangeDTO>().ReverseMap();
        }
    }
}
