/*
 * Maps BillingPaymentPerDiem to the table BillingPaymentPerDiem and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingPaymentPerDiemMap : LISEntityMap<BillingPaymentPerDiem>
{
    public BillingPaymentPerDiemMap()
    {
        ToTable("BillingPaymentPerDiem");
    }
}
