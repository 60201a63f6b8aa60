/*
 * Declares the diagnosis–standing order link map without setting a table name or other options.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
  class M2MBillingDiagnosisStandingOrderMap : LISEntityMap<M2MBillingDiagnosisStandingOrder>
  {
    public M2MBillingDiagnosisStandingOrderMap()
    {
    }
  }
}
