/*
 * Declares the CPT code–procedure link map without adding any configuration of its own.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.CptCodes
{
  class M2MBillingCptCodeProcedureMap : LISEntityMap<M2MBillingCptCodeProcedure>
  {
    public M2MBillingCptCodeProcedureMap()
    {
    }
  }
}
