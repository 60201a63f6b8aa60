/*
 * Maps BillingAdjustmentPerDiem to the table BillingAdjustmentPerDiem and configures nothing else.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingAdjustmentPerDiemMap : LISEntityMap<BillingAdjustmentPerDiem>
{
    public BillingAdjustmentPerDiemMap()
    {
        ToTable("BillingAdjustmentPerDiem");
    }
}
