/*
 * Records audit history for the link rows that attach billing diagnoses to a permitted-diagnosis
 * rule. The constructor picks which link fields are tracked: the linked diagnosis, written as
 * readable text, and its position. Each audit entry is keyed by the permitted-diagnosis rule's id,
 * taken from the link row, and logged as a relationship change. The linked diagnosis is described
 * as "Code - Name", taken from the loaded navigation property or read from the database by id.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.PermittedDiagnosisRules
{
    public class M2MBillingPermittedDiagnosisBillingDiagnosisAuditMap : AuditM2MEntityMap<M2MBillingPermittedDiagnosisBillingDiagnosis, PermittedDiagnosisRuleAuditEntry>
    {
        public M2MBillingPermittedDiagnosisBillingDiagnosisAuditMap()
        {
            // The diagnosis is stored as display text instead of a key, so a diagnosis with Code
            // "D10" and Name "Fever" is recorded as "D10 - Fever".
            IncludeForeignProperty(x => x.BillingDiagnosis, x => $"{x.Code} - {x.Name}");
            Include(x => x.Position);
        }
        
        /// <summary>
        /// Entries hang off the permitted-diagnosis rule, the main side of the link, not off the
        /// diagnosis.
        /// </summary>
        protected override PermittedDiagnosisRuleAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new PermittedDiagnosisRuleAuditEntry()
            {
                PermittedDiagnosisId = mainForeignKey,
                LogType = LogType.Relationship
            };
        }

        protected override Func<M2MBillingPermittedDiagnosisBillingDiagnosis, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.BillingPermittedDiagnosisId;
        }

        protected override string GetPropertyName()
        {
            return "Diagnosis";
        }

        protected override string GetValue(DbContext context, M2MBillingPermittedDiagnosisBillingDiagnosis entity)
        {
            // The navigation is used when it is loaded; if only BillingDiagnosisId is set, the
            // diagnosis is queried by that id.
            BillingDiagnosis billingDiagnosis = entity.BillingDiagnosis ?? context.Set<BillingDiagnosis>().FirstOrDefault(x => x.Id == entity.BillingDiagnosisId);

            // A link whose diagnosis cannot be found stops the audit with an exception instead of
            // recording a blank value.
            if (billingDiagnosis == null)
            {
                throw new InvalidOperationException($"Unable to find BillingDiagnosis for BillingPermittedDiagnosisRule_BillingDiagnosis(BillingPermittedDiagnosisId = {entity.BillingPermittedDiagnosisId}, BillingDiagnosisId = {entity.BillingDiagnosisId})");
            }

            return $"{billingDiagnosis.Code} - {billingDiagnosis.Name}";
        }
    }
}
