/*
 * Maps a Unit to UnitDTO, replacing its ReportRules and Rooms collections with the ids of their
 * items.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using System.Linq;

namespace MIVITIX.Core.Projections.OrderEntry.Clients
{
    public class UnitDTOProfile : Profile
    {
        public UnitDTOProfile()
        {
            // Each collection is projected with Select, so a unit with no rooms yields an empty
            // Rooms list.
            this.CreateMap<Unit, UnitDTO>()
                .ForMember(x => x.ReportRules, x => x.MapFrom(u => u.ReportRules.Select(r => r.Id)))
                .ForMember(x => x.Rooms, x => x.MapFrom(u => u.Rooms.Select(r => r.Id)));
        }
    }
}
