/*
 * Maps the diagnosis–patient link entity to the M2MBillingDiagnosisPatients table.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
  class M2MBillingDiagnosisPatientMap : LISEntityMap<M2MBillingDiagnosisPatient>
  {
    public M2MBillingDiagnosisPatientMap()
    {
      ToTable("M2MBillingDiagnosisPatients");
    }
  }
}
