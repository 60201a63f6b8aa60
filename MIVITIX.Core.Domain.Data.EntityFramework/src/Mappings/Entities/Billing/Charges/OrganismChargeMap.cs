/*
 * Maps the organism charge entity to its own table and requires its Organism reference.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class OrganismChargeMap : LISEntityMap<OrganismCharge>
  {
    public OrganismChargeMap()
    {
      ToTable("OrganismCharges");

      // mapping for navigation property
      HasRequired(x => x.Organism);
    }
  }
}
