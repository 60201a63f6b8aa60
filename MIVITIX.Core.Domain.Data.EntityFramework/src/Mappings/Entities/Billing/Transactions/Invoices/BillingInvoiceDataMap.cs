/*
 * Maps each BillingInvoiceData row to its table and ties it to one required Charge and one
 * required Invoice through explicit foreign keys.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

internal class BillingInvoiceDataMap : LISEntityMap<BillingInvoiceData>
{
    public BillingInvoiceDataMap()
    {
        ToTable("BillingInvoicesData");

        // A charge has no collection of invoice data, hence WithMany() with no argument. ChargeId
        // must always be set.
        HasRequired(x => x.Charge)
            .WithMany()
            .HasForeignKey(t => t.ChargeId);
        
        // BillingInvoiceMapMap configures this same relationship from the invoice side. The two
        // must keep the same foreign key, and the cascade delete is set there.
        HasRequired(x => x.Invoice)
            .WithMany(o => o.InvoiceData)
            .HasForeignKey(t => t.InvoiceId);
    }
}
