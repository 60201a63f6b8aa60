/*
 * Maps the travel-fee charge entity to its own table and makes the TravelFee reference required.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class TravelFeeChargeMap : LISEntityMap<TravelFeeCharge>
  {
    public TravelFeeChargeMap()
    {
      ToTable("TravelFeeCharges");

      // mapping for navigation property
      HasRequired(x => x.TravelFee);
    }
  }
}
