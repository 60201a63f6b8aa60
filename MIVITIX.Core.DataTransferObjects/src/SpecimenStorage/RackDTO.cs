/*
 * Describes a storage rack: its code, name and description, a grid of RowSlots by ColSlots, an
 * optional LocationId, its FillingDirection, and the RackSlotDTO entries held in Slots.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.SpecimenStorage;

namespace MIVITIX.Core.DataTransferObjects.SpecimenStorage
{
    public class RackDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int RowSlots { get; set; }

        public int ColSlots { get; set; }
        
        public int? LocationId { get; set; }
        
        public FillingDirection Direction { get; set; }

        public IList<RackSlotDTO> Slots { get; set; }
    }
}
