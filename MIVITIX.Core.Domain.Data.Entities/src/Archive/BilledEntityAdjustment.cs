namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// An insurance adjustment of one billed item, with its group and reason code.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityAdjustment : LISEntity
    {
        public string GroupCode { get; set; }
        public decimal Amount { get; set; }

        public int ReasonCodeId { get; set; }
        public virtual AdjustmentCode ReasonCode { get; set; }

        public int? TransactionManagerId { get; set; }
        public virtual TransactionManager TransactionManager { get; set; }

        public int BilledEntityId { get; set; }
        public virtual BilledEntity BilledEntity { get; set; }
    }

    /// <summary>
    /// An adjustment of a billed item within a payment on hold; the reason is kept as text.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityAdjustmentOnHold : LISEntity
    {
        public string GroupCode { get; set; }
        public decimal Amount { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonDescription { get; set; }
        public int BilledEntityId { get; set; }
        public int ReasonCodeId { get; set; }

        public int BilledPaymentOnHoldId { get; set; }
        public virtual BilledPaymentOnHold BilledPaymentOnHold { get; set; }
    }
}
