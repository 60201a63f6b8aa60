/*
 * Maps the test charge entity to its own table and makes its Test reference required.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class TestChargeMap : LISEntityMap<TestCharge>
  {
    public TestChargeMap()
    {
      ToTable("TestCharges");

      // mapping for navigation property
      HasRequired(x => x.Test);
    }
  }
}
