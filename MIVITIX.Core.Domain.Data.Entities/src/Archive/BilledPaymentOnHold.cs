namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// The part of a payment on hold that goes to one billed item.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledPaymentOnHold : LISEntity
    {
        public int PaymentOnHoldId { get; set; }
        public virtual PaymentOnHold PaymentOnHold { get; set; }

        public int BilledEntityId { get; set; }
        public virtual BilledEntity BilledEntity { get; set; }

        public string CptCode { get; set; }
        public int CptCodeId { get; set; }
        public string Charge { get; set; }
        public string Description { get; set; }
        public decimal Billed { get; set; }
        public decimal Payment { get; set; }
        public decimal Paid { get; set; }
        public decimal SimilarPayment { get; set; }
        public decimal Adjustment { get; set; }
        public decimal Adjusted { get; set; }
        public decimal SimilarAdjustment { get; set; }
        public decimal DeductibleAmount { get; set; }
        public decimal CoInsuranceAmount { get; set; }
        public decimal CoPaymentAmount { get; set; }

        public virtual ICollection<BilledEntityAdjustmentOnHold> Adjusments { get; set; }
        public virtual ICollection<BilledEntityRemarkOnHold> Remarks { get; set; }
    }
}
