/*
 * Maps the additional-fee charge entity to its own table and marks its AdditionalFee reference as
 * required.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class AdditionalFeeChargeMap : LISEntityMap<AdditionalFeeCharge>
  {
    public AdditionalFeeChargeMap()
    {
      // The table name is set explicitly instead of being left to naming conventions.
      ToTable("AdditionalFeeCharges");

      // mapping for navigation property
      HasRequired(x => x.AdditionalFee);
    }
  }
}
