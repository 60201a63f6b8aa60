/*
 * An Answer bound to one required Requisition through RequisitionId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public class RequisitionAnswer : Answer
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
    }
}
