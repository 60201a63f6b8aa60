using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="CreditUsed"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class CreditUsedMap : LISEntityMap<CreditUsed>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreditUsedMap"/>
        /// </summary>
        public CreditUsedMap()
        {
            // Records a credit moving between two parties; collector and debtor must both exist,
            // and each one lists its side of the movement.
            this.HasRequired(t => t.Collector)
                .WithMany(m => m.Collected)
                .HasForeignKey(t => t.CollectorId);

            // The debtor keeps these rows in Debited, separate from the collector's Collected
            // list.
            this.HasRequired(t => t.Debtor)
                .WithMany(m => m.Debited)
                .HasForeignKey(t => t.DebtorId);
        }
    }
}
