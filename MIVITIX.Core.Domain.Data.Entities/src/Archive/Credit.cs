namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    ///     Credit
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class Credit : Transaction
    {
        /// <summary>
        /// Every collection starts empty, not null, so a new credit can be added to or counted
        /// straight away.
        /// </summary>
        public Credit()
        {
            // Used and Created are two separate links to transaction managers. One shows where
            // this credit was spent, the other where it was created.
            UsedFromTransactionManagers = new List<TransactionManager>();
            CreatedFromTransactionManagers = new List<TransactionManager>();
            InternalComments = new List<CreditInternalComment>();
            // Collected and Debited both hold CreditUsed rows. In Collected this credit is the
            // collector; in Debited it is the debtor. See CreditUsed.CollectorId and DebtorId.
            Collected = new List<CreditUsed>();
            Debited = new List<CreditUsed>();
            // Each CreditRefund row links one refund to this credit with its own amount, so one
            // credit can be split across several refunds.
            Refunds = new List<CreditRefund>();
        }

        /// <summary>
        ///     Gets or sets the available.
        /// </summary>
        /// <value>
        ///     The available.
        /// </value>
        public decimal Available { get; set; }

        /// <summary>
        ///     Gets or sets the used.
        /// </summary>
        /// <value>
        ///     The used.
        /// </value>
        public decimal Used { get; set; }

        /// <summary>
        /// Gets or sets the refunded.
        /// </summary>
        /// <value>
        /// The refunded.
        /// </value>
        public decimal Refunded { get; set; }

        /// <summary>
        ///     Gets or sets the type.
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        public CreditType Type { get; set; }

        /// <summary>
        /// Gets or sets the internal comments.
        /// </summary>
        /// <value>
        /// The internal comments.
        /// </value>
        public virtual ICollection<CreditInternalComment> InternalComments { get; set; }

        /// <summary>
        ///     Gets or sets the transaction managers where used.
        /// </summary>
        /// <value>
        ///     The transaction managers where used.
        /// </value>
        public virtual ICollection<TransactionManager> UsedFromTransactionManagers { get; set; }

        /// <summary>
        ///     Gets or sets the transaction managers were created.
        /// </summary>
        /// <value>
        ///     The transaction managers were created.
        /// </value>
        public virtual ICollection<TransactionManager> CreatedFromTransactionManagers { get; set; }

        /// <summary>
        ///     Gets or sets the collected.
        /// </summary>
        /// <value>
        ///     The collected.
        /// </value>
        public virtual ICollection<CreditUsed> Collected { get; set; }

        /// <summary>
        ///     Gets or sets the debited.
        /// </summary>
        /// <value>
        ///     The debited.
        /// </value>
        public virtual ICollection<CreditUsed> Debited { get; set; }

        /// <summary>
        ///     Gets or sets the refunds.
        /// </summary>
        /// <value>
        ///     The refunds.
        /// </value>
        public virtual ICollection<CreditRefund> Refunds { get; set; }
    }
}
