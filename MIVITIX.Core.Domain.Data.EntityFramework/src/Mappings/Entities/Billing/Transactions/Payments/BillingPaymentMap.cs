/*
 * Maps BillingPayment to BillingPayments and links it to its PaymentChildren, each of which may
 * exist without a payment.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

internal class BillingPaymentMap : LISEntityMap<BillingPayment>
{
    public BillingPaymentMap()
    {
        ToTable("BillingPayments");

        // With WithOptional, a child's payment reference is nullable, and the foreign key column
        // name comes from conventions.
        HasMany(x => x.PaymentChildren)
            .WithOptional(x => x.Payment);


    }
}
