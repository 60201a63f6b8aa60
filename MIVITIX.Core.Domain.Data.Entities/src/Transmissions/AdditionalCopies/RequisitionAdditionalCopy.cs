/*
 * Additional copy bound to one Requisition through a non-nullable RequisitionId key.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies
{
    public class RequisitionAdditionalCopy : AdditionalCopy
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
    }
}
