/*
 * Maps a link row between a standing order and a billing diagnosis onto standing order audit data
 * through the AuditM2MEntityMap overrides. The row's StandingOrderId is the key passed to
 * GetAuditEntry, which builds a StandingOrderAuditEntry tagged with the StandingOrder log type.
 * The constructor registers the Diagnosis navigation, and GetValue renders the diagnosis as "Code
 * - Name" under the label "Diagnosis".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing
{
    public class M2MBillingDiagnosisStandingOrderAuditMap : AuditM2MEntityMap<M2MBillingDiagnosisStandingOrder, StandingOrderAuditEntry>
    {
        public M2MBillingDiagnosisStandingOrderAuditMap()
        {
            IncludeForeignProperty(x => x.Diagnosis,
                diag => $"{diag.Code} - {diag.Name}");
        }

        protected override StandingOrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new StandingOrderAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.StandingOrder,
                StandingOrderId = mainForeignKey
            };
        }

        protected override System.Func<M2MBillingDiagnosisStandingOrder, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.StandingOrderId;
        }

        protected override string GetPropertyName() => "Diagnosis";

        /// <summary>
        /// Falls back to a lookup by DiagnosisId when the navigation is not loaded.
        /// </summary>
        protected override string GetValue(DbContext context, M2MBillingDiagnosisStandingOrder entity)
        {
            // Matches the formatter given in the constructor, so a diagnosis reads the same
            // whether it is formatted here or there.
            var diagnosis = entity.Diagnosis ?? context.Set<BillingDiagnosis>().FirstOrDefault(x => x.Id == entity.DiagnosisId);
            return $"{diagnosis.Code} - {diagnosis.Name}";
        }
    }
}
