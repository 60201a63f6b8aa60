/*
 * Maps the per-diem charge entity to the BillingPerDiemCharges table. No other settings are added.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class PerDiemChargeMap : LISEntityMap<BillingPerDiemCharge>
  {
    public PerDiemChargeMap()
    {
      ToTable("BillingPerDiemCharges");
    }
  }
}
