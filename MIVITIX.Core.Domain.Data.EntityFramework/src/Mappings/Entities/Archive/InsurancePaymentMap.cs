using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="InsurancePayment"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class InsurancePaymentMap : LISEntityMap<InsurancePayment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InsurancePaymentMap"/>
        /// </summary>
        public InsurancePaymentMap()
        {
            // A payment must name both the billed entity and the transaction manager, and each
            // side lists its payments.
            this.HasRequired(t => t.BilledEntity)
                .WithMany(m => m.InsurancePayments)
                .HasForeignKey(t => t.BilledEntityId);

            this.HasRequired(t => t.TransactionManager)
                .WithMany(m => m.InsurancePayments)
                .HasForeignKey(t => t.TransactionManagerId);
        }
    }
}
