namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    ///     Invoice
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class Invoice : Transaction
    {
        /// <summary>
        ///     Gets or sets the order billed entities.
        /// </summary>
        /// <value>
        ///     The order billed entities.
        /// </value>
        public virtual ICollection<BilledEntity> BilledEntities { get; set; }

        /// <summary>
        ///     Gets or sets the payments.
        /// </summary>
        /// <value>
        ///     The payments.
        /// </value>
        public virtual ICollection<Payment> Payments { get; set; }

        /// <summary>
        ///     Gets or sets the adjustments.
        /// </summary>
        /// <value>
        ///     The adjustments.
        /// </value>
        public virtual ICollection<Adjustment> Adjustments { get; set; }

        /// <summary>
        /// Gets or sets the refunds.
        /// </summary>
        /// <value>
        /// The refunds.
        /// </value>
        public virtual ICollection<Refund> Refunds { get; set; }
        /// <summary>
        /// Gets or sets the internal comments.
        /// </summary>
        /// <value>
        /// The internal comments.
        /// </value>
        public virtual ICollection<InvoiceInternalComment> InternalComments { get; set; }

    }
}
