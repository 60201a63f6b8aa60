namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

    /// <summary>
    ///     InvoiceInternalComment
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoiceInternalComment : LISInternalComments
    {
        /// <summary>
        ///     Gets or sets the invoice identifier.
        /// </summary>
        /// <value>
        ///     The invoice identifier.
        /// </value>
        public int InvoiceId { get; set; }
        /// <summary>
        ///     Gets or sets the invoice.
        /// </summary>
        /// <value>
        ///     The invoice.
        /// </value>
        public virtual InvoiceBase Invoice { get; set; }
    }
}
