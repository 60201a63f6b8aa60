/*
 * Maps BillingOnlinePayment to the table BillingOnlinePayments. All other settings come from
 * LISEntityMap and conventions.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

internal class BillingOnlinePaymentMap : LISEntityMap<BillingOnlinePayment>
{
    public BillingOnlinePaymentMap()
    {
        ToTable("BillingOnlinePayments");
       
    }
}
