namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// An archived adjustment of an invoice's balance.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class Adjustment : Transaction
    {
        public Adjustment()
        {
            TransactionManagers = new List<TransactionManager>();
            InternalComments = new List<AdjustmentInternalComment>();
        }

        public virtual ICollection<AdjustmentInternalComment> InternalComments { get; set; }

        public virtual ICollection<TransactionManager> TransactionManagers { get; set; }
    }
}
