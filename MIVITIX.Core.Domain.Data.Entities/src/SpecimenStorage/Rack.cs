/*
 * Storage rack with a code, name and description, a grid size of RowSlots by ColSlots, a filling
 * direction, an optional SpecimenLocation, and its RackSlot children.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.SpecimenStorage;

namespace MIVITIX.Core.Domain.Data.Entities.SpecimenStorage
{
    public class Rack : LISEntity
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int RowSlots { get; set; }
        public int ColSlots { get; set; }
        public int? LocationId { get; set; }
        public FillingDirection Direction { get; set; }
        public virtual SpecimenLocation Location { get; set; }
        public ICollection<RackSlot> Slots { get; set; }
    }
}
