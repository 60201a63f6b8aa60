/*
 * Maps BillingPaymentCash to the table BillingPaymentCash and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingPaymentCashMap : LISEntityMap<BillingPaymentCash>
{
    public BillingPaymentCashMap()
    {
        ToTable("BillingPaymentCash");
    }
}
