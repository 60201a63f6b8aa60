/*
 * Links an identifier string from another system to a requisition, an order, or both; each key is
 * nullable, so either link may be absent.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class ForeignRequisitionIdentifier : LISEntity
    {
        public int? RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set;}
        public int? OrderId { get; set; }
        public virtual Order Order { get; set; }
        public string ForeignIdentifier { get; set; }
    }
}
