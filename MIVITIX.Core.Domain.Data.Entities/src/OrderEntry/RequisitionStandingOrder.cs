/*
 * Joins one requisition to one standing order through two required integer keys and their matching
 * navigation references.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
   public class RequisitionStandingOrder : LISEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int StandingOrderId { get; set; }
        public virtual StandingOrder StandingOrder { get; set; }
    }
}
