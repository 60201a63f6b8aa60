/*
 * Links a Requisition to a BillingInformation record, forming the items of its RequisitionBillings
 * collection, through two non-nullable int keys.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using global::System;

    [Obsolete("This wont be used anymore.")]
    public class RequisitionBilling : LISEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int BillingId { get; set; }
        public virtual BillingInformation Billing { get; set; }
    }
}
