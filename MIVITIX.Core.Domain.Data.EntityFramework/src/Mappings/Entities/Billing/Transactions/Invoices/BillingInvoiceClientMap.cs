/*
 * Maps BillingInvoiceClient to the table BillingInvoicesClient and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

class BillingInvoiceClientMap : LISEntityMap<BillingInvoiceClient>
{
    public BillingInvoiceClientMap()
    {
        ToTable("BillingInvoicesClient");
    }
}
