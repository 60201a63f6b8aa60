/*
 * Registers a two-way AutoMapper mapping between the LongTimeSpan complex type and
 * LongTimeSpanDTO, using name-matched members.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace MIVITIX.Core.Projections.Common
{
    public class LongTimeSpanDTOProfile : Profile
    {
        public LongTimeSpanDTOProfile()
        {
            CreateMap<LongTimeSpan, LongTimeSpanDTO>().ReverseMap();
        }
    }
}
