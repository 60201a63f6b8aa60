/*
 * Registers the map from LISEntity to LISDTO. The Active flag becomes the text "ACTIVE" when true
 * and "INACTIVE" when false, and the map also applies to derived types.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects;

namespace MIVITIX.Core.Projections
{
    public class LISDTOProfile : Profile
    {
        public LISDTOProfile()
        {
            CreateMap<LISEntity, LISDTO>()
                .ForMember(x => x.StatusFormatted, x => x.MapFrom(c => c.Active? "ACTIVE": "INACTIVE"))
                .IncludeAllDerived();
        }
    }
}
