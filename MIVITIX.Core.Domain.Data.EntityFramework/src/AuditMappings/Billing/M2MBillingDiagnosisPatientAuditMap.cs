/*
 * Maps a link row between a patient and a billing diagnosis onto patient audit data by overriding
 * the AuditM2MEntityMap hooks. The constructor registers the Diagnosis navigation,
 * GetMainForeignKeySelector takes PatientId from the row, GetAuditEntry wraps that id in a
 * PatientAuditEntry with the Patient log type, and GetValue renders the linked diagnosis under the
 * label "Diagnosis".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing
{
    public class M2MBillingDiagnosisPatientAuditMap : AuditM2MEntityMap<M2MBillingDiagnosisPatient, PatientAuditEntry>
    {
        public M2MBillingDiagnosisPatientAuditMap()
        {
            // Uses the same layout as GetValue, so a diagnosis with Code "J45" and Name "Asthma"
            // reads "J45 - Asthma" on either path.
            IncludeForeignProperty(x=>x.Diagnosis, 
                diag=>$"{diag.Code} - {diag.Name}");
        }

        protected override PatientAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new PatientAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.Patient,
                PatientId = mainForeignKey
            };
        }

        protected override System.Func<M2MBillingDiagnosisPatient, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.PatientId;
        }

        protected override string GetPropertyName() => "Diagnosis";

        /// <summary>
        /// Falls back to a lookup by DiagnosisId when the navigation is not loaded.
        /// </summary>
        protected override string GetValue(DbContext context, M2MBillingDiagnosisPatient entity)
        {
            var diagnosis = entity.Diagnosis ?? context.Set<BillingDiagnosis>().FirstOrDefault(x => x.Id == entity.DiagnosisId);
            return $"{diagnosis.Code} - {diagnosis.Name}";
        }
    }
}
