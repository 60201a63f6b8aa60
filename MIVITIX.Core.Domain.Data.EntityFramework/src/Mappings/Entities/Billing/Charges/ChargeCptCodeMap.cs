/*
 * Configures the entity that ties a charge to a CPT code. The charge is required and the code is
 * optional.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class ChargeCptCodeMap : LISEntityMap<ChargeCptCode>
  {
    public ChargeCptCodeMap()
    {
      // mapping for navigation property
      HasRequired(x => x.Charge);
      // CptCodeId must be nullable so a row can exist without a CPT code. CptCode has no back
      // collection.
      HasOptional(x=>x.CptCode).WithMany().HasForeignKey(x=>x.CptCodeId);
    }
  }
}
