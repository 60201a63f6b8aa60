/*
 * Maps a saved user custom layout entity to CustomLayoutDTO. Name, Description and UserId are
 * mapped explicitly from the same-named source members, and any other members follow AutoMapper's
 * name conventions.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;

namespace MIVITIX.Core.Projections.Reports
{
    class CustomLayoutDTOProfile : Profile
    {
        public CustomLayoutDTOProfile()
        {
            CreateMap<Domain.Data.Entities.Reports.UserCustomLayout, CustomLayoutDTO>()
                .ForMember(x => x.Name, x => { x.MapFrom(c => c.Name); })
                .ForMember(x => x.Description, x => { x.MapFrom(c => c.Description); })
                .ForMember(x => x.UserId, x => { x.MapFrom(c => c.UserId); })
            ;
        }

    }
}
