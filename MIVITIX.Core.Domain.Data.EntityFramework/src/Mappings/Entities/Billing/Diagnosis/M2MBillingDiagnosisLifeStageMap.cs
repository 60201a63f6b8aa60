/*
 * Maps the diagnosis–life stage link entity to the M2MBillingDiagnosisLifeStages table.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
  class M2MBillingDiagnosisLifeStageMap : LISEntityMap<M2MBillingDiagnosisLifeStage>
  {
    public M2MBillingDiagnosisLifeStageMap()
    {
      ToTable("M2MBillingDiagnosisLifeStages");
    }
  }
}
