/*
 * Maps BillingPaymentCheck to the table BillingPaymentChecks and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingPaymentCheckMap : LISEntityMap<BillingPaymentCheck>
{
    public BillingPaymentCheckMap()
    {
        ToTable("BillingPaymentChecks");

    }
}
