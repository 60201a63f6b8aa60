namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    ///     CreditUsed
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class CreditUsed : LISEntity
    {
        /// <summary>
        ///     Gets or sets the debtor identifier.
        /// </summary>
        /// <value>
        ///     The debtor identifier.
        /// </value>
        public int DebtorId { get; set; }

        /// <summary>
        ///     Gets or sets the debtor.
        /// </summary>
        /// <value>
        ///     The debtor.
        /// </value>
        public virtual Credit Debtor { get; set; }

        /// <summary>
        ///     Gets or sets the collector identifier.
        /// </summary>
        /// <value>
        ///     The collector identifier.
        /// </value>
        public int CollectorId { get; set; }

        /// <summary>
        ///     Gets or sets the collector.
        /// </summary>
        /// <value>
        ///     The collector.
        /// </value>
        public virtual Credit Collector { get; set; }

        /// <summary>
        ///     Gets or sets the amount.
        /// </summary>
        /// <value>
        ///     The amount.
        /// </value>
        public decimal Amount { get; set; }
    }
}
