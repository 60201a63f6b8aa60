/*
 * Maps the diagnosis–requisition link entity to the M2MBillingDiagnosisRequisitions table.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
  class M2MBillingDiagnosisRequisitionMap : LISEntityMap<M2MBillingDiagnosisRequisition>
  {
    public M2MBillingDiagnosisRequisitionMap()
    {
      ToTable("M2MBillingDiagnosisRequisitions");
    }
  }
}
