/*
 * Maps BillingPaymentMethod to the table BillingPaymentMethods and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingPaymentMethodMap : LISEntityMap<BillingPaymentMethod>
{
    public BillingPaymentMethodMap()
    {
        ToTable("BillingPaymentMethods");
    }
}
