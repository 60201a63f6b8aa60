/*
 * Groups the slots of one rack with the rack's code and name and its location's id and name,
 * flattened into one object for display.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.SpecimenStorage
{
    public class SpecimenStorageDTO : LISDTO
    {
        public int? LocationId { get; set; }

        public int RackId { get; set; }

        public string RackName { get; set; }

        public string RackCode { get; set; }

        public string LocationName { get; set; }

        public ICollection<RackSlotDTO> Slots { get; set; }
    }
}
