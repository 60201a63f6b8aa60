using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="InvoiceBase"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class InvoiceBaseMap : LISEntityMap<InvoiceBase>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceBaseMap"/>
        /// </summary>
        public InvoiceBaseMap()
        {
            // Every transaction manager must belong to an invoice; cascade is off, so an invoice
            // with managers cannot be deleted until they are removed.
            this.HasMany(m => m.TransactionManagers)
                .WithRequired(m => m.Invoice)
                .HasForeignKey(m => m.InvoiceId).WillCascadeOnDelete(false);

            // A unique index, so two invoices can never share the same SecretCode value.
            this.HasIndex(x => x.SecretCode).IsUnique();
        }
    }
}
