/*
 * Carries a room's unit link, name and description. Its Room constructor copies those fields plus
 * Id and Active straight from the entity, with no null guard on r.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class RoomDTO : LISDTO
    {
        public int? UnitId { get; set; }
        public virtual string Name { get; set; }
        public string Description { get; set; }
        public RoomDTO()
        {
        }
        public RoomDTO(Room r)
        {
            Id = r.Id;
            UnitId = r.UnitId;
            Name = r.Name;
            Description = r.Description;
            Active = r.Active;
        }
    }
}
