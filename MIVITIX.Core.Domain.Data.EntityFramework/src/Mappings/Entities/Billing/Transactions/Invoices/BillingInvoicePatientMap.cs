/*
 * Maps BillingInvoicePatient to the table BillingInvoicesPatient and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

class BillingInvoicePatientMap : LISEntityMap<BillingInvoicePatient>
{
    public BillingInvoicePatientMap()
    {
        ToTable("BillingInvoicesPatient");
    }
}
