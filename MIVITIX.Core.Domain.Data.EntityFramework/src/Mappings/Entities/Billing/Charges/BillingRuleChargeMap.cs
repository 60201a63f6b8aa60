/*
 * Maps the billing-rule charge entity to its own table and makes its BillingRule reference
 * required.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class BillingRuleChargeMap : LISEntityMap<BillingRuleCharge>
  {
    public BillingRuleChargeMap()
    {
      // The table name is given explicitly, so renaming the class does not rename the table.
      ToTable("BillingRuleCharges");

      // mapping for navigation property
      HasRequired(x => x.BillingRule);
    }
  }
}
