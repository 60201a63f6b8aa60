/*
 * Maps BillingInvoice to BillingInvoices, owns its InvoiceData rows, links it to orders, and
 * leaves Balance for the database to compute.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

internal class BillingInvoiceMapMap : LISEntityMap<BillingInvoice>
{
    public BillingInvoiceMapMap()
    {
        ToTable("BillingInvoices");

        // Deleting an invoice also deletes all its InvoiceData rows in the database.
        HasMany(o => o.InvoiceData)
            .WithRequired(m => m.Invoice)
            .HasForeignKey(m => m.InvoiceId)
            .WillCascadeOnDelete(true);
        
        // No Map call is made, so Entity Framework picks both the join table name and its column
        // names.
        HasMany(t => t.Orders)
            .WithMany();

        
        // A computed column is never written on insert or update; its value is read back from the
        // database after saving.
        Property(x => x.Balance)
            .HasDatabaseGeneratedOption( DatabaseGeneratedOption.Computed );
    }
}
