namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

    /// <summary>
    ///     CreditInternalComment
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class CreditInternalComment : LISInternalComments
    {
        /// <summary>
        ///     Gets or sets the credit identifier.
        /// </summary>
        /// <value>
        ///     The credit identifier.
        /// </value>
        public int CreditId { get; set; }
        /// <summary>
        ///     Gets or sets the credit.
        /// </summary>
        /// <value>
        ///     The credit.
        /// </value>
        public virtual Credit Credit { get; set; }
    }
}
