using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="CreditRefund"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class CreditRefundMap : LISEntityMap<CreditRefund>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreditRefundMap"/>
        /// </summary>
        public CreditRefundMap()
        {
            // Links a credit to a refund; each row needs both, so a credit can spread across
            // several refunds and one refund can draw on several credits.
            this.HasRequired(t => t.Credit)
                .WithMany(m => m.Refunds)
                .HasForeignKey(t => t.CreditId);

            this.HasRequired(t => t.Refund)
                .WithMany(m => m.CreditRefunds)
                .HasForeignKey(t => t.RefundId);
        }
    }
}
