/*
 * One position in a Rack, addressed both by numeric row and column indexes and by string
 * coordinates, with a specimen type. OrderId and FillingDate are nullable, so a slot can exist
 * without an order.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.SpecimenStorage
{
    public class RackSlot : LISEntity
    {
        public int RackId { get; set; }
        public int? OrderId { get; set; }

        public string ColCoordenate { get; set; }
        public int RowIndex { get; set; }
        public string RowCoordenate { get; set; }
        public int ColIndex { get; set; }
        public BodyFluidType SpecimenType { get; set; }
        public DateTime? FillingDate { get; set; }
        public virtual Rack Rack { get; set; }
        public virtual Order Order { get; set; }
    }
}
