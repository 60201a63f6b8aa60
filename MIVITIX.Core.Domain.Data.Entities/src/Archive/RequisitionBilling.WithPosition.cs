/*
 * The requisition counterpart of M2MOrderBilling, linking a Requisition to a BillingInformation
 * record. Position is an int that starts at 0.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RequisitionBilling : LISEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int BillingId { get; set; }
        public virtual BillingInformation Billing { get; set; }
        public int Position { get; set; }
    }
}
