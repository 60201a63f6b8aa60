/*
 * Maps BillingInvoicePerDiem to the table BillingInvoicePerDiem and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

class BillingInvoicePerDiemMap : LISEntityMap<BillingInvoicePerDiem>
{
    public BillingInvoicePerDiemMap()
    {
        ToTable("BillingInvoicePerDiem");
    }
}
