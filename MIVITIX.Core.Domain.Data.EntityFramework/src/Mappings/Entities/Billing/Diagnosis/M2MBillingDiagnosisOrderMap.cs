/*
 * Maps the diagnosis–order link entity to the M2MBillingDiagnosisOrders table.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
  class M2MBillingDiagnosisOrderMap : LISEntityMap<M2MBillingDiagnosisOrder>
  {
    public M2MBillingDiagnosisOrderMap()
    {
      ToTable("M2MBillingDiagnosisOrders");
    }
  }
}
