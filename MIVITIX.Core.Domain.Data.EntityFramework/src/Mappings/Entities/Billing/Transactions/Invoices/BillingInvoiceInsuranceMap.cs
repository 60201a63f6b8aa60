/*
 * Maps BillingInvoiceInsurance to the table named by the literal. That string must match the
 * database table name exactly.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

class BillingInvoiceInsuranceMap : LISEntityMap<BillingInvoiceInsurance>
{
    public BillingInvoiceInsuranceMap()
    {
        ToTable("BillingInvoicesInsuarance");
    }
}
