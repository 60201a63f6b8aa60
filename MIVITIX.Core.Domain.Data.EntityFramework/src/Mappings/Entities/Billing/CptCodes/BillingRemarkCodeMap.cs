/*
 * Configures the remark code entity so that its Code values are unique.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.CptCodes
{
  class BillingRemarkCodeMap : LISEntityMap<BillingRemarkCode>
  {
    public BillingRemarkCodeMap()
    {

      // A duplicate Code value is rejected by the database index on insert or update.
      HasIndex(b => b.Code).IsUnique();

    }
  }
}
