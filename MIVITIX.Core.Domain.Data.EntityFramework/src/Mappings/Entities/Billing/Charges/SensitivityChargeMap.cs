/*
 * Maps the sensitivity charge entity to its own table and makes the Sensitivity reference
 * required.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class SensitivityChargeMap : LISEntityMap<SensitivityCharge>
  {
    public SensitivityChargeMap()
    {
      ToTable("SensitivityCharges");

      // mapping for navigation property
      HasRequired(x => x.Sensitivity);
    }
  }
}
