namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    ///     InvoiceBase
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoiceBase : Transaction
    {
        /// <summary>
        /// Starts every invoice at collection letter level 0, with an empty list of transaction
        /// managers.
        /// </summary>
        public InvoiceBase()
        {
            // Zero is the starting level; an int field would already be zero without this line.
            CollectionLatterLevel = 0;

            // Only TransactionManagers is set up here. InternalComments and ApprovedPayments stay
            // null until they are loaded or assigned.
            TransactionManagers = new List<TransactionManager>();
        }

        /// <summary>
        ///     Gets or sets the invoice comment.
        /// </summary>
        /// <value>
        ///     The invoice comment.
        /// </value>
        public string InvoiceComment { get; set; }

        /// <summary>
        ///     Gets or sets the collection latter level.
        /// </summary>
        /// <value>
        ///     The collection latter level.
        /// </value>
        public int CollectionLatterLevel { get; set; }

        /// <summary>
        ///     Gets or sets the bill to this client identifier.
        /// </summary>
        /// <value>
        ///     The bill to this client identifier.
        /// </value>
        public int? BillToThisClientId { get; set; }
        /// <summary>
        ///     Gets or sets the bill to this client.
        /// </summary>
        /// <value>
        ///     The bill to this client.
        /// </value>
        public virtual Client BillToThisClient { get; set; }

        /// <summary>
        ///     Gets or sets the secret code.
        /// </summary>
        /// <value>
        ///     The secret code.
        /// </value>
        [MaxLength(20)]
        public string SecretCode { get; set; }

        /// <summary>
        /// Gets or sets the internal comments.
        /// </summary>
        /// <value>
        /// The internal comments.
        /// </value>
        public virtual ICollection<InvoiceInternalComment> InternalComments { get; set; }

        /// <summary>
        /// Gets or sets the transaction managers.
        /// </summary>
        /// <value>
        /// The transaction managers.
        /// </value>
        public virtual ICollection<TransactionManager> TransactionManagers { get; set; }
        /// <summary>
        /// Gets or sets the approved payments.
        /// </summary>
        /// <value>
        /// The approved payments.
        /// </value>
        public virtual ICollection<ApprovedPayment> ApprovedPayments { get; set; }
    }
}
