namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;


    /// <summary>
    /// CreditRefund
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class CreditRefund : LISEntity
    {
        /// <summary>
        /// Gets or sets the refund identifier.
        /// </summary>
        /// <value>
        /// The refund identifier.
        /// </value>
        public int RefundId { get; set; }
        /// <summary>
        /// Gets or sets the refund.
        /// </summary>
        /// <value>
        /// The refund.
        /// </value>
        public virtual Refund Refund { get; set; }


        /// <summary>
        /// Gets or sets the credit identifier.
        /// </summary>
        /// <value>
        /// The credit identifier.
        /// </value>
        public int CreditId { get; set; }

        /// <summary>
        /// Gets or sets the credit.
        /// </summary>
        /// <value>
        /// The credit.
        /// </value>
        public virtual Credit Credit { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public decimal Amount { get; set; }
    }
}
