/*
 * Configures the CPT code entity with a unique code and a many-to-many hierarchy between codes.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.CptCodes
{
  class BillingCptCodeMap: LISEntityMap<BillingCptCode>
  {
    public BillingCptCodeMap()
    {

      // Saving a second code with the same Code value fails at the database.
      HasIndex(b => b.Code).IsUnique();

      // A self many-to-many uses a join table that EF names by convention. A code may have several
      // parents and several children.
      HasMany(t => t.ChildrenCptCodes).WithMany(m => m.ParentCptCodes);

    }
  }
}
