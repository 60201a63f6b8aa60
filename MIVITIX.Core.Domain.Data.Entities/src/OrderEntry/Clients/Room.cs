/*
 * Holds a named room with a description. UnitId is nullable, so a room can exist without a unit.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients
{
    public class Room : LISEntity
    {
        public int? UnitId { get; set; }
        public virtual Unit Unit { get; set; }
        [MaxLength(50)]
        public virtual string Name { get; set; }
        public string Description { get; set; }

    }
}
