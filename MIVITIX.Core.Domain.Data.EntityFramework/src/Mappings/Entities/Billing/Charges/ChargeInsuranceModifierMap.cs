/*
 * Configures the entity that attaches up to four modifiers to a required charge.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class ChargeInsuranceModifierMap : LISEntityMap<ChargeInsuranceModifier>
  {
    public ChargeInsuranceModifierMap()
    {
      // mapping for navigation property
      HasRequired(x => x.Charge);
      // Each modifier slot has its own nullable key and no inverse collection, so a row may fill
      // only Modifier1 and leave slots 2–4 empty.
      HasOptional(x=>x.Modifier1).WithMany().HasForeignKey(x=>x.Modifier1Id);
      HasOptional(x=>x.Modifier2).WithMany().HasForeignKey(x=>x.Modifier2Id);
      HasOptional(x=>x.Modifier3).WithMany().HasForeignKey(x=>x.Modifier3Id);
      HasOptional(x=>x.Modifier4).WithMany().HasForeignKey(x=>x.Modifier4Id);
    }
  }
}
