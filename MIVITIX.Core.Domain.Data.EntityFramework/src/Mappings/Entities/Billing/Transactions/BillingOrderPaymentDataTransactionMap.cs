/*
 * Maps BillingOrderPaymentData to its own table and pins the OrderId and InvoiceId columns by
 * name.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions;

class BillingOrderPaymentDataTransactionMap : LISEntityMap<BillingOrderPaymentData>
{
    public BillingOrderPaymentDataTransactionMap()
    {
        ToTable("BillingOrderPaymentData");

        // IsRequired makes the column non-nullable, and saving an entity with this value unset
        // fails validation.
        Property(t => t.OrderId)
            .HasColumnName("OrderId")
            .IsRequired();

        Property(t => t.InvoiceId)
            .HasColumnName("InvoiceId")
            .IsRequired();
    }
}
