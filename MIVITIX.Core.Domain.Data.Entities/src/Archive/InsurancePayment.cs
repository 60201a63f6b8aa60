namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// InsurancePayment
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InsurancePayment : LISEntity
    {
        /// <summary>
        /// Gets or sets the billed entity identifier.
        /// </summary>
        /// <value>The billed entity identifier.</value>
        public int BilledEntityId { get; set; }
        /// <summary>
        /// Gets or sets the billed entity.
        /// </summary>
        /// <value>The billed entity.</value>
        public virtual BilledEntity BilledEntity { get; set; }

        /// <summary>
        /// Gets or sets the transaction manager identifier.
        /// </summary>
        /// <value>The transaction manager identifier.</value>
        public int TransactionManagerId { get; set; }
        /// <summary>
        /// Gets or sets the transaction manager.
        /// </summary>
        /// <value>The transaction manager.</value>
        public virtual TransactionManager TransactionManager { get; set; }

        /// <summary>
        /// Gets or sets the payment value.
        /// </summary>
        /// <value>The payment value.</value>
        public decimal PaymentValue { get; set; }
        /// <summary>
        /// Gets or sets the adjustment value.
        /// </summary>
        /// <value>The adjustment value.</value>
        public decimal AdjustmentValue { get; set; }
    }
}
