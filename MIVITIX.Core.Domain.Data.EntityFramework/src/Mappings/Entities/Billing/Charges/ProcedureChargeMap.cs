/*
 * Maps the procedure charge entity to its own table and makes the Procedure reference required.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class ProcedureChargeMap : LISEntityMap<ProcedureCharge>
  {
    public ProcedureChargeMap()
    {
      ToTable("ProcedureCharges");

      // mapping for navigation property
      HasRequired(x => x.Procedure);
    }
  }
}
