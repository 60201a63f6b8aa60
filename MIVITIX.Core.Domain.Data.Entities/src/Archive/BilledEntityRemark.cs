namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// An insurance remark on one billed item, with its group and reason code.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityRemark : LISEntity
    {
        public string GroupCode { get; set; }

        public int ReasonCodeId { get; set; }
        public virtual RemarkCode ReasonCode { get; set; }

        public int? TransactionManagerId { get; set; }
        public virtual TransactionManager TransactionManager { get; set; }

        public int BilledEntityId { get; set; }
        public virtual BilledEntity BilledEntity { get; set; }
    }

    /// <summary>
    /// A remark on a billed item within a payment on hold; the reason is kept as text.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityRemarkOnHold : LISEntity
    {
        public string GroupCode { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonDescription { get; set; }
        public int BilledEntityId { get; set; }
        public int ReasonCodeId { get; set; }

        public int BilledPaymentOnHoldId { get; set; }
        public virtual BilledPaymentOnHold BilledPaymentOnHold { get; set; }
    }
}
