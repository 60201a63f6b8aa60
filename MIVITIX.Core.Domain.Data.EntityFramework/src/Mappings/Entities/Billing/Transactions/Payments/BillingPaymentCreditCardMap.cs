/*
 * Maps BillingPaymentCreditCard to the table BillingPaymentCreditCards and configures nothing
 * else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingPaymentCreditCardMap : LISEntityMap<BillingPaymentCreditCard>
{
    public BillingPaymentCreditCardMap()
    {
        ToTable("BillingPaymentCreditCards");
    }
}
